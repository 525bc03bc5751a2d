// Stand-in for the Unity engine: orthographic camera mapping between the 640x960 screen and the world.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;

		public static Camera main => Engine.objects.Find(go => !go.destroyed && go.tag == "MainCamera" && go.activeInHierarchy
			&& go.GetComponent<Camera>() is Camera cam && cam.enabled)?.GetComponent<Camera>();

		float HalfWidth => orthographicSize * Screen.width / Screen.height;

		/// <summary>
		/// Points are always mapped orthographically from the camera position, whatever
		/// orthographic says and ignoring camera rotation, unlike Unity, which uses the camera's
		/// real projection.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(
				c.x + (p.x / Screen.width * 2f - 1f) * HalfWidth,
				c.y + (p.y / Screen.height * 2f - 1f) * orthographicSize,
				c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(
				((p.x - c.x) / HalfWidth + 1f) * 0.5f * Screen.width,
				((p.y - c.y) / orthographicSize + 1f) * 0.5f * Screen.height,
				p.z - c.z);
		}
	}
}
