// Host API of the engine stand-in (not Unity API): scenes, the frame loop, reset for tests, prefab assets and searches.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 1f / 30f;   // real seconds per frame

		// Registers the builder of a scene; Application.LoadLevel(name) and LoadScene(name) run it.
		public static void RegisterScene(string name, Action build) { Runtime.RegisterScene(name, build); }

		// Immediate: destroys the old scene's objects, runs the builder, then Awake / OnEnable on every active object.
		public static void LoadScene(string name) { Runtime.LoadScene(name); }

		// One frame.
		public static void Step() { Runtime.Step(); }

		// Step() until that much real time has passed.
		public static void Run(float realSeconds)
		{
			int n = (int)Math.Ceiling(realSeconds / FrameTime - 1e-3);
			for (int i = 0; i < n; i++) Runtime.Step();
		}

		// Forgets all objects, scenes, invokes, coroutines, PlayerPrefs in memory (and PrefsFile), time; timeScale = 1.
		public static void Reset() { Runtime.Reset(); }

		// When set: PlayerPrefs are loaded from the file now (if it exists) and saved to it on every change.
		public static string PrefsFile
		{
			get { return PlayerPrefs.file; }
			set { PlayerPrefs.file = value; PlayerPrefs.Load(); }
		}

		// A prefab asset: not in the scene, no life cycle, not found by searches; Instantiate clones it into the scene.
		public static GameObject Prefab(string name) { return new GameObject(name, true); }

		public static string LoadedScene { get { return Runtime.loadedScene; } }

		// All live scene objects (roots and children), in creation order.
		public static IEnumerable<GameObject> SceneObjects { get { return new List<GameObject>(Runtime.LiveSceneObjects()); } }

		// A scene object by name or by path suffix "A/B/C"; active objects are preferred.
		public static GameObject Find(string nameOrPath)
		{
			if (string.IsNullOrEmpty(nameOrPath)) return null;
			string[] parts = nameOrPath.Split('/');
			string last = parts[parts.Length - 1];
			GameObject best = null;
			foreach (GameObject go in Runtime.LiveSceneObjects())
			{
				if (go.name != last) continue;
				Transform t = go.transform.parentTrans;
				bool match = true;
				for (int k = parts.Length - 2; k >= 0; k--)
				{
					if (t == null || t.go.name != parts[k]) { match = false; break; }
					t = t.parentTrans;
				}
				if (!match) continue;
				if (go.activeInHierarchy) return go;
				if (best == null) best = go;
			}
			return best;
		}

		// Recorded calls of Application.Quit / Application.OpenURL (the last URL).
		public static bool QuitRequested { get; set; }
		public static string OpenedURL { get; set; }

		// Debug.LogError calls and exceptions thrown by scripts (logged and skipped, as Unity does) since Reset.
		public static int ErrorCount { get; set; }
		public static string LastError { get; set; }
	}
}
