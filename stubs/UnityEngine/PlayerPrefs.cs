// Stand-in for UnityEngine's PlayerPrefs: kept in memory; when Engine.PrefsFile is set, loaded from it and written back on every change.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		internal static string file;

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }

		public static void SetInt(string key, int value) { values[key] = value; Save(); }
		public static void SetFloat(string key, float value) { values[key] = value; Save(); }
		public static void SetString(string key, string value) { values[key] = value ?? ""; Save(); }

		public static void DeleteAll() { values.Clear(); Save(); }

		public static void Save()
		{
			// With no file set, Save does nothing, so values last only as long as the process.
			// Unity's Save always writes to its platform store.
			if (string.IsNullOrEmpty(file)) return;
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> kv in values)
			{
				string type, text;
				if (kv.Value is int) { type = "int"; text = ((int)kv.Value).ToString(CultureInfo.InvariantCulture); }
				else if (kv.Value is float) { type = "float"; text = ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture); }
				else { type = "string"; text = (string)kv.Value; }
				sb.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(text)).Append('\n');
			}
			string tmp = file + ".tmp";
			File.WriteAllText(tmp, sb.ToString(), new UTF8Encoding(false));
			File.Move(tmp, file, true);
		}

		// Replaces the values in memory with the file's (when it exists).
		internal static void Load()
		{
			if (string.IsNullOrEmpty(file) || !File.Exists(file)) return;
			values.Clear();
			foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
			{
				string[] p = line.Split('\t');
				if (p.Length != 3) continue;
				string key = Unescape(p[1]), text = Unescape(p[2]);
				if (p[0] == "int") values[key] = int.Parse(text, CultureInfo.InvariantCulture);
				else if (p[0] == "float") values[key] = float.Parse(text, CultureInfo.InvariantCulture);
				else values[key] = text;
			}
		}

		// Host helper (not Unity API): the values as "key = value" lines, sorted by key (the start's "prefs" command).
		public static IEnumerable<string> Dump()
		{
			List<string> keys = new List<string>(values.Keys);
			keys.Sort(System.StringComparer.Ordinal);
			List<string> lines = new List<string>();
			foreach (string k in keys)
			{
				object v = values[k];
				lines.Add(k + " = " + (v is float ? ((float)v).ToString(CultureInfo.InvariantCulture) : v.ToString()));
			}
			return lines;
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

		static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length)
				{
					char c = s[++i];
					sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
				}
				else sb.Append(s[i]);
			}
			return sb.ToString();
		}
	}
}
