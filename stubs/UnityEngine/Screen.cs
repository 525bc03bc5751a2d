// Stand-in for the Unity engine: the fixed 640x960 screen.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width => 640;
		public static int height => 960;
	}
}
