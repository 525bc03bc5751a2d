// Stand-in for the Unity engine: renderers, each with its own Material (data only).
namespace UnityEngine
{
	public class Renderer : Component
	{
		Material ownMaterial;

		public bool enabled { get; set; } = true;

		public Material material
		{
			get { return ownMaterial ?? (ownMaterial = new Material()); }
			set { ownMaterial = value; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}
}
