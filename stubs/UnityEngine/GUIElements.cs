// Stand-in for the Unity engine: on-screen text and image elements (data only).
namespace UnityEngine
{
	public class GUIText : Behaviour
	{
		Material ownMaterial;

		public string text { get; set; } = "";

		public Material material
		{
			get { return ownMaterial ?? (ownMaterial = new Material()); }
			set { ownMaterial = value; }
		}
	}

	public class GUITexture : Behaviour
	{
		public Texture texture { get; set; }
		public Color color { get; set; } = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}
}
