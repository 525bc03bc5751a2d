// Stand-in for the Unity engine: pointer input, fed by Engine.SetPointer.
namespace UnityEngine
{
	public static class Input
	{
		public static Vector3 mousePosition => new Vector3(Engine.pointer.x, Engine.pointer.y, 0f);
		public static int touchCount => Engine.held ? 1 : 0;
		public static bool GetMouseButtonDown(int button) => button == 0 && Engine.held && !Engine.wasHeld;
		public static bool GetMouseButtonUp(int button) => button == 0 && !Engine.held && Engine.wasHeld;
	}
}
