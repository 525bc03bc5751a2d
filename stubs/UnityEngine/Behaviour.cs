// Stand-in for the Unity engine: a component that can be enabled or disabled.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		internal bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value)
					return;
				isEnabled = value;
				if (this is MonoBehaviour b)
				{
					if (value) Engine.Activate(b);
					else Engine.Disable(b);
				}
			}
		}
	}
}
