// Stand-in for UnityEngine's camera, screen, quality settings, immediate-mode GUI, resource loading and Android
// bridge. The screen is a fixed 800 x 480; the camera is orthographic; GUILayout draws nothing; Resources.Load
// returns blank placeholder assets (the art and sound are missing); AndroidJavaObject is a billing stand-in that
// logs each request and never pays.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		/// <summary>Half the view height in world units (NGUI cameras use 1).</summary>
		public float orthographicSize = 1f;
		public float aspect = (float)Screen.width / Screen.height;

		/// <summary>Viewport (0..1, 0..1, z) to world, for an orthographic camera looking along +z.</summary>
		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			Vector3 p = transform.position;
			return new Vector3(
				p.x + (position.x * 2f - 1f) * orthographicSize * aspect,
				p.y + (position.y * 2f - 1f) * orthographicSize,
				p.z + position.z);
		}
	}

	public static class Screen
	{
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	public static class QualitySettings
	{
		public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) { }
	}

	public class GUILayoutOption { }

	public static class GUILayout
	{
		/// <summary>No GUI is drawn, so a button is never clicked.</summary>
		public static bool Button(string text, params GUILayoutOption[] options) { return false; }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		/// <summary>
		/// A blank placeholder named after the path's last part, the same object for the same path: an AudioClip under
		/// "Sound/", else a Texture2D (the game loads only sounds and coin textures).
		/// </summary>
		public static Object Load(string path)
		{
			Object o;
			if (loaded.TryGetValue(path, out o) && o) return o;
			string n = path.Substring(path.LastIndexOf('/') + 1);
			if (path.StartsWith("Sound/")) o = new AudioClip(n);
			else o = new Texture2D(1, 1) { name = n };
			loaded[path] = o;
			return o;
		}
	}

	public class AndroidJavaObject
	{
		/// <summary>Stand-in only: every call made, as "Class.method(args)", the last method name and its arguments.</summary>
		public static readonly List<string> CallLog = new List<string>();
		public static string LastCall;
		public static object[] LastCallArgs;

		protected string className;

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
		}

		static void Record(string className, string method, object[] args)
		{
			string line = className + "." + method + "(" + string.Join(", ", args ?? new object[0]) + ")";
			CallLog.Add(line);
			LastCall = method;
			LastCallArgs = args;
			Debug.Log("Android stand-in (nothing is sent, nothing is paid): " + line);
		}

		static T Answer<T>(string method)
		{
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject("java.lang.Object(" + method + ")");
			if (typeof(T) == typeof(string)) return (T)(object)("/standin/" + method);
			return default(T);
		}

		public void Call(string methodName, params object[] args) { Record(className, methodName, args); }

		public T Call<T>(string methodName, params object[] args)
		{
			Record(className, methodName, args);
			return Answer<T>(methodName);
		}

		public T GetStatic<T>(string fieldName)
		{
			Record(className, fieldName, null);
			return Answer<T>(fieldName);
		}

		public override string ToString() { return "AndroidJavaObject(" + className + ")"; }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
