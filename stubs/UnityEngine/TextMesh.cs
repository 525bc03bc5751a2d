// Stand-in for the Unity engine: 3D text (data only).
namespace UnityEngine
{
	public class TextMesh : Component
	{
		public string text { get; set; } = "";
	}
}
