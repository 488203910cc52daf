// Stand-in for UnityEngine's Application (level loading through the host's scene builders, Quit and OpenURL recorded) and the coroutine yield types.
using System.Collections;

namespace UnityEngine
{
	public static class Application
	{
		public static void LoadLevel(string name) { Runtime.RequestLevel(name, null); }

		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation op = new AsyncOperation();
			Runtime.RequestLevel(name, op);
			return op;
		}

		public static void Quit()
		{
			Engine.QuitRequested = true;
			Debug.Log("Application.Quit");
		}

		public static void OpenURL(string url)
		{
			Engine.OpenedURL = url;
			Debug.Log("Application.OpenURL " + url);
		}
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// A level load in progress: progress rises each frame and the level is swapped in when it reaches 1.
	public class AsyncOperation : YieldInstruction
	{
		internal float progressValue;
		internal bool done;
		public float progress { get { return progressValue; } }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal readonly System.Collections.Generic.Stack<IEnumerator> stack = new System.Collections.Generic.Stack<IEnumerator>();
		internal object waitFor;        // what the routine yielded last
		internal double waitUntil;      // for WaitForSeconds
		internal int stepFrame;         // frame of the last step
		internal bool finished;
		internal Coroutine() { }
	}
}
