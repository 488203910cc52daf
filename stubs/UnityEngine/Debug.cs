// Stand-in for UnityEngine's Debug: log lines go to standard output; drawing does nothing.

namespace UnityEngine
{
	public static class Debug
	{
		static void Write(string prefix, object message)
		{
			System.Console.WriteLine(prefix + (message == null ? "Null" : message.ToString()));
		}

		public static void Log(object message) { Write("", message); }
		public static void LogError(object message) { Engine.ErrorCount++; Engine.LastError = message == null ? "Null" : message.ToString(); Write("Error: ", message); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}
}
