// Stand-in for the Unity engine: anything attached to a GameObject.
namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject => go;
		public Transform transform => go?.transform;

		public override string name
		{
			get { return go?.name; }
			set { if (go != null) go.name = value; }
		}

		public T GetComponent<T>() where T : class => go.GetComponent<T>();

		public GUIText guiText => go.guiText;
		public GUITexture guiTexture => go.guiTexture;
		public Renderer renderer => go.renderer;
		public AudioSource audio => go.audio;
	}
}
