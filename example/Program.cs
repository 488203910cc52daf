// The start: does the host's part. It loads the "Menu" scene, runs the frame loop and turns typed
// commands (from standard input, or from a file named as the first argument) into touches and waits.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		// When several plain arguments are given, the last one is the commands file.
		string commandsFile = null;
		// PlayerPrefs outlive a start, as on the phone: one file in the user's application-data folder unless --prefs names another.
		string prefsFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create), "zombie-defence", "PlayerPrefs.prefs");
		// "--prefs" takes the next argument as the prefs path. If "--prefs" is the last argument,
		// the else branch takes it as the commands file, so "a.txt --prefs" reads commands from a
		// file named "--prefs".
		for (int i = 0; i < args.Length; i++) {
			if (args[i] == "--prefs" && i + 1 < args.Length) prefsFile = args[++i];
			else commandsFile = args[i];
		}
		// Path.GetFullPath gives a bare file name a folder, so the folder exists before Engine
		// uses PrefsFile.
		Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(prefsFile)));
		Engine.PrefsFile = prefsFile;
		Scenes.Register();
		Engine.LoadScene("Menu");
		// One frame runs after the scene loads and before any command is read.
		Engine.Step();
		TextReader input = commandsFile != null ? new StreamReader(commandsFile) : Console.In;
		string line;
		// Reading stops at the end of input or when Execute returns false on "quit".
		while ((line = input.ReadLine()) != null) {
			if (!Execute(line)) break;
		}
		return 0;
	}

	// Runs one command; false ends the session.
	public static bool Execute(string line)
	{
		// A null separator array splits on any whitespace, and empty entries are dropped.
		string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		// Blank lines and lines starting with "#" are skipped without being echoed.
		if (w.Length == 0 || w[0].StartsWith("#")) return true;
		Console.WriteLine("> " + line.Trim());
		string cmd = w[0];
		if (cmd == "quit") return false;
		// A missing or unparsable count gives 1, so "wait" runs one second and "wait 2.5" runs
		// 2.5.
		if (cmd == "wait") { Engine.Run(Number(w, 1, 1f)); return true; }
		if (cmd == "prefs") { foreach (string l in PlayerPrefs.Dump()) Console.WriteLine(l); return true; }
		if (w.Length < 2) { Console.WriteLine("usage: " + cmd + " NAME"); return true; }
		GameObject go = Engine.Find(w[1]);
		if (go == null) { Console.WriteLine("no object named " + w[1]); return true; }
		// Only with both x and y does the touch use them, keeping the object's z. So "press Field
		// 0.5 -0.2" touches (0.5, -0.2, Field's z). With a single number, the object's own
		// position is used.
		Vector3 point = w.Length >= 4 ? new Vector3(Number(w, 2, 0f), Number(w, 3, 0f), go.transform.position.z) : go.transform.position;
		// landed starts as the named object, so only click and press can report a different
		// target.
		GameObject landed = go;
		switch (cmd) {
		case "click": landed = UICamera.Click(go); Engine.Step(); break;
		case "press": landed = UICamera.Press(go, point); Engine.Step(); break;
		case "drag": UICamera.Drag(go, point); Engine.Step(); break;
		case "release": UICamera.Release(go, point); Engine.Step(); break;
		case "show": Console.WriteLine(Show(go)); break;
		default: Console.WriteLine("unknown command " + cmd); break;
		}
		if (landed != go) Console.WriteLine("the touch lands on " + (landed != null ? landed.name : "nothing"));
		return true;
	}

	static float Number(string[] w, int i, float fallback)
	{
		float f;
		// The invariant culture makes "0.5" parse the same in every locale.
		return w.Length > i && float.TryParse(w[i], NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : fallback;
	}

	// What the screen would show of an object.
	public static string Show(GameObject go)
	{
		var parts = new List<string>();
		parts.Add(go.name + (go.activeInHierarchy ? " active" : " inactive"));
		UILabel label = go.GetComponent<UILabel>();
		if (label != null) parts.Add("text \"" + label.text + "\"");
		UISlicedSprite sprite = go.GetComponent<UISlicedSprite>();
		// The sprite is marked hidden when it is disabled or its alpha is zero.
		if (sprite != null) parts.Add("sprite " + sprite.spriteName + (sprite.enabled && sprite.alpha > 0f ? "" : " (hidden)"));
		UISlider slider = go.GetComponent<UISlider>();
		if (slider != null) parts.Add("slider " + slider.sliderValue.ToString("0.##", CultureInfo.InvariantCulture));
		Renderer renderer = go.GetComponent<Renderer>();
		if (renderer != null && renderer.material != null && renderer.material.mainTexture != null) parts.Add("texture " + renderer.material.mainTexture.name);
		Animation anim = go.GetComponent<Animation>();
		if (anim != null) {
			foreach (AnimationState state in anim) {
				if (anim.IsPlaying(state.name)) parts.Add("playing " + state.name);
			}
		}
		AudioSource audio = go.GetComponent<AudioSource>();
		if (audio != null) parts.Add(string.Format(CultureInfo.InvariantCulture, "volume {0:0.##}{1}", audio.volume, audio.LastPlayed != null ? ", last sound " + audio.LastPlayed.name : ""));
		Vector3 p = go.transform.position;
		parts.Add(string.Format(CultureInfo.InvariantCulture, "at ({0:0.##}, {1:0.##}, {2:0.##})", p.x, p.y, p.z));
		return string.Join(", ", parts);
	}
}
