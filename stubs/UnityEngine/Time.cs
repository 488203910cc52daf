// Stand-in for UnityEngine's Time: a fixed frame step of Engine.FrameTime real seconds, scaled by timeScale.
namespace UnityEngine
{
	public static class Time
	{
		internal static double timeD, realD;
		internal static float scale = 1f;
		internal static float delta;
		internal static int frames;

		public static float time { get { return (float)timeD; } }
		public static float deltaTime { get { return delta; } }
		public static float timeScale { get { return scale; } set { scale = value < 0f ? 0f : value; } }
		public static float realtimeSinceStartup { get { return (float)realD; } }
	}
}
