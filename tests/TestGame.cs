// Test helper: starts the game as the example does and plays it through the same touches and waits.
using UnityEngine;

public static class TestGame
{
	// A fresh start in the "Menu" scene, with empty PlayerPrefs.
	public static void Start()
	{
		Engine.Reset();
		Time.timeScale = 1f;
		Scenes.Register();
		Engine.LoadScene("Menu");
		Engine.Step();
	}

	// A fresh start straight into the fight in the given mode (1 one player, 0 co-op, 2 versus), as the
	// menu's mode buttons leave it.
	public static void Fight(int mode)
	{
		Start();
		CrossScene.Mode = mode;
		Engine.LoadScene("FightScene");
		Engine.Step();
	}

	public static GameObject Find(string path)
	{
		GameObject go = Engine.Find(path);
		Xunit.Assert.True(go != null, "no object " + path);
		return go;
	}

	public static T Get<T>(string path) where T : Component
	{
		return Find(path).GetComponent<T>();
	}

	public static void Click(string path)
	{
		UICamera.Click(Find(path));
		Engine.Step();
	}

	public static void Wait(float seconds)
	{
		Engine.Run(seconds);
	}
}
