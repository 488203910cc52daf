// Test helper: starts the game as the example does and plays it through the same touches and waits.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class TestGame
{
	// A fresh start in the "Menu" scene, with empty PlayerPrefs.
	public static void Start()
	{
		ResetStatics();
		AndroidJavaObject.CallLog.Clear();
		Engine.Reset();
		Scenes.Register();
		Engine.LoadScene("Menu");
		Engine.Step();
	}

	// A fresh start straight into the fight in the given mode (1 one player, 0 co-op, 2 versus), as the
	// menu's mode buttons leave it.
	public static GameLogic Fight(int mode)
	{
		Start();
		EnterFight(mode);
		return FightField.Logic;
	}

	// The fight scene loaded in the given mode, with the PlayerPrefs as they stand.
	public static void EnterFight(int mode)
	{
		CrossScene.Mode = mode;
		Engine.LoadScene("FightScene");
		Engine.Step();
	}

	// A fresh start of the game as a buyer has it, in the fight of the given mode: the trial was played out
	// before ("firstPlay"), so the fight asks for the unlock at once; the real UnlockBtn is clicked, the
	// test's own success callback stands for the payment, and the game writes "active" and reloads.
	public static void Unlocked(int mode)
	{
		Start();
		PlayerPrefs.SetInt("firstPlay", 1);
		EnterFight(mode);
		Xunit.Assert.True(Find("UnlockWindow").activeInHierarchy);
		Click("UnlockBtn");
		Get<Charge>("Charge").SucceedInCharge("success");
		Wait(3.2f);
		Xunit.Assert.Equal(1, PlayerPrefs.GetInt("active", 0));
	}

	// A later start of the unlocked game (bought through the unlock prompt, so no tutorial and no trial)
	// straight into a fight, with the game's static state as a fresh process has it; `slots` extra card
	// slots bought before (each paid by the test's own success callback); random waves and humans
	// stopped, so a test places its own.
	public static GameLogic QuietFight(int mode, int slots = 0, float effectVolume = 1f)
	{
		TestGame.Unlocked(mode);
		for (int i = 1; i <= slots; i++)
		{
			TestGame.Click("CardSlot" + i);
			TestGame.Get<Charge>("Charge").SucceedInCharge("success");
		}
		PlayerPrefs.SetInt("GoldSum", 1000);	// the unlock's 500 reward aside
		PlayerPrefs.SetFloat("effectVolume", effectVolume);
		TestGame.EnterFight(mode);
		FightField.Logic.CancelInvoke("RandomCreateZombie");
		FightField.Logic.humanManager.CancelInvoke("RandomCreateHuman");
		return FightField.Logic;
	}

	// What a bullet that lands does.
	public static void Hit(LifeBody z)
	{
		DamageInfo di = new DamageInfo();
		di.hitRate = 100;
		z.GotDamage(di, true);
	}

	// A hand card dragged from its slot and let go over the battlefield at (x, y).
	public static void UseCard(string card, string field = "Field", float x = 0f, float y = 0.1f)
	{
		GameObject go = TestGame.Find(card);
		GameObject f = TestGame.Find(field);
		float z = f.transform.position.z;
		UICamera.Press(go, go.transform.position);
		UICamera.Drag(f, new Vector3(x, y + 0.2f, z));
		UICamera.Release(f, new Vector3(x, y, z));
		Engine.Step();
	}

	// A new process starts with the game's static fields as first initialised: note them once, then
	// put them back before each start.
	static Dictionary<FieldInfo, object> initialStatics;

	static void ResetStatics()
	{
		bool first = initialStatics == null;
		if (first) initialStatics = new Dictionary<FieldInfo, object>();
		foreach (System.Type type in typeof(GameLogic).Assembly.GetTypes()) {
			if (type.ContainsGenericParameters) continue;
			foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
				if (f.IsLiteral || f.IsInitOnly) continue;
				if (first) initialStatics[f] = f.GetValue(null);
				else f.SetValue(null, initialStatics[f]);
			}
		}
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

	public static int Gold1 { get { return int.Parse(FightUI.GoldLabel1.text); } }
	public static int Gold2 { get { return int.Parse(FightUI.GoldLabel2.text); } }

	public static List<T> Live<T>() where T : Component
	{
		List<T> list = new List<T>();
		foreach (GameObject go in Engine.SceneObjects)
			if (go.activeInHierarchy)
				foreach (T c in go.GetComponents<T>()) list.Add(c);
		return list;
	}

	// A tap on the one-player field: the turret turns on press and fires on release.
	public static void Tap(float x, float y)
	{
		Vector3 p = new Vector3(x, y, FightField.Field.transform.position.z);
		UICamera.Press(FightField.Field, p);
		Engine.Step();
		UICamera.Release(FightField.Field, p);
		Engine.Step();
	}

	// A drag of a player's aim point to a world point, fired on release.
	public static void Aim(string point, float x, float y)
	{
		GameObject go = TestGame.Find(point);
		UICamera.Press(go, go.transform.position);
		Engine.Step();
		Vector3 p = new Vector3(x, y, go.transform.position.z);
		UICamera.Drag(go, p);
		Engine.Step();
		UICamera.Release(go, p);
		Engine.Step();
	}

	// A dropped card showing `sprite` lies on the field and is tapped.
	public static void PickCard(string sprite)
	{
		GameObject c = (GameObject)UnityEngine.Object.Instantiate(FightField.DropCardPrefab, new Vector3(0, 0, -0.9f), Quaternion.identity);
		c.transform.localScale = new Vector3(0.0044f, 0.005f, 0.005f);	// as dropCard places it
		c.GetComponentInChildren<UISlicedSprite>().spriteName = sprite;
		UICamera.Click(c);
		Engine.Step();
	}
}
