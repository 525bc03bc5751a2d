// Stand-in for the Unity engine: game time, advanced by Engine.Frame in fixed 1/60 s steps.
namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime => 1f / 60f;
	}
}
