// The "Menu" scene as the scene file would hold it: GUIManager and its panels (main, mode carousel,
// catalogue, help, about-us, achievement view), the buttons, the volume sliders and their sound
// sources, the nurse, the background music and the fireballs. Art and sound are blank placeholders.
// The UI root has scale 1, so world units are pixels (Screen is 800 x 480, centre at 0,0); the sub
// menus are children of the main panel at x = 800, and it slides to x = -800 to show one.
//
// Names for `click NAME`: StartGame, OnePlayer, Coop, Versus, Illustration, Help, AboutUs, Achievement,
// MoreGames, Quit, SaveVolume, EffectSlider, MusicSlider, ZombieNav, CardNav, AnimalNav, IllustrationBack,
// HelpBack, AboutUsBack, AchievementBack, BackKey (the phone's back key: GUIManager.BackToMain), and the
// catalogue cards by their names (e.g. 市民, 紧急救援, 1松鼠NO.1).
using UnityEngine;
using static UIParts;

public static class MenuScene
{
	public static void Build()
	{
		// ---- sound sources first: their Start subscribes to VolumeControl before the sliders' Start
		// sends the saved volumes ----
		GameObject volumeObj = new GameObject("Volume");
		VolumeControl vc = volumeObj.AddComponent<VolumeControl>();

		GameObject music = new GameObject("Music");
		music.AddComponent<AudioSource>().loop = true;
		backgroundMusic bgm = music.AddComponent<backgroundMusic>();
		bgm.backGroundMusic = new AudioClip[] { new AudioClip("menu_music_1", 96f), new AudioClip("menu_music_2", 104f) };
		music.AddComponent<BGMusicVolumeControl>().vc = vc;

		GameObject buttonSound = new GameObject("ButtonSound");
		buttonSound.AddComponent<AudioSource>();
		SoundButtonManage sbm = buttonSound.AddComponent<SoundButtonManage>();
		sbm.buttonSound = new AudioClip("button", 0.3f);
		sbm.pitchOn = new AudioClip("pitch_on", 0.3f);
		EffectMusicVolume buttonVolume = buttonSound.AddComponent<EffectMusicVolume>();
		buttonVolume.vc = vc;
		buttonVolume.shouldPlayWhenStart = false;

		// ---- the nurse: idle, two skills; kiss sound and hearts with skill 2 ----
		GameObject nurse = new GameObject("Nurse");
		nurse.transform.position = new Vector3(-150, -60, 0);
		AnimationClip idle = new AnimationClip("nurse_idle", 2f, WrapMode.Loop);
		AnimationClip skill1 = new AnimationClip("nurse_skill1", 2f, WrapMode.Once);
		AnimationClip skill2 = new AnimationClip("nurse_skill2", 2.5f, WrapMode.Once);
		Animation anim = nurse.AddComponent<Animation>();
		anim.clip = idle;
		anim.clips = new AnimationClip[] { idle, skill1, skill2 };
		AudioSource kiss = nurse.AddComponent<AudioSource>();
		kiss.clip = new AudioClip("kiss", 1f);
		EffectMusicVolume nurseVolume = nurse.AddComponent<EffectMusicVolume>();
		nurseVolume.vc = vc;
		nurseVolume.shouldPlayWhenStart = false;
		NurseANI nurseAni = nurse.AddComponent<NurseANI>();
		nurseAni.idleAni = idle;
		nurseAni.skill1Ani = skill1;
		nurseAni.skill2Ani = skill2;
		GameObject hearts = new GameObject("Hearts");
		hearts.transform.parent = nurse.transform;
		hearts.transform.localPosition = new Vector3(0, 80, 0);
		nurseAni.heartPar = hearts.AddComponent<ParticleSystem>();

		// ---- UI root, camera, GUIManager ----
		GameObject root = Make("UI Root", null, 0, 0);
		GameObject cam = Make("Camera", root.transform, 0, 0);
		cam.AddComponent<Camera>().orthographicSize = 240f;
		cam.AddComponent<UICamera>();
		GameObject guiObj = Make("GUIManager", root.transform, 0, 0);
		GUIManager gm = guiObj.AddComponent<GUIManager>();
		nurseAni.gm = gm;

		// ---- main panel ----
		GameObject main = Make("MainPanel", root.transform, 0, 0);
		Sprite(main, "menu_bg");
		gm.mainPanel = main;

		GameObject start = Button("StartGame", main.transform, 250, 120, "btn_start", buttonSound);
		start.AddComponent<StartGame>().gm = gm;
		gm.startGame = start;
		Button("Illustration", main.transform, 250, 50, "btn_illustration", buttonSound).AddComponent<ShowIllustration>().gm = gm;
		Button("Help", main.transform, 250, -20, "btn_help", buttonSound).AddComponent<ShowHelp>().gm = gm;
		Button("AboutUs", main.transform, 250, -90, "btn_about", buttonSound).AddComponent<ShowAboutUs>().gm = gm;
		Message(Button("Achievement", main.transform, 250, -160, "btn_achievement", buttonSound), guiObj, "ShowAchievement");
		Message(Button("MoreGames", main.transform, -330, -200, "btn_more_games", buttonSound), guiObj, "MoreGames");
		Button("Quit", main.transform, 350, 200, "btn_quit", buttonSound).AddComponent<QuitGame>();

		// volume sliders: VolumeControl receives their changes, SaveVolume keeps them
		vc.effectSlider = Slider("EffectSlider", main.transform, -300, 160, volumeObj, "EffectSliderChange");
		vc.musicSlider = Slider("MusicSlider", main.transform, -300, 110, volumeObj, "MusicSliderChange");
		Message(Button("SaveVolume", main.transform, -200, 60, "btn_save", buttonSound), volumeObj, "SaveVolume");

		// achievement view: below the main panel, which slides up by 577 to show it
		GameObject achievement = Make("AchievementPanel", main.transform, 0, -577);
		Sprite(achievement, "achievement_bg");
		GUIInit guiInit = achievement.AddComponent<GUIInit>();
		guiInit.achievement = achievement.AddComponent<Achievement>();
		guiInit.noAchivevmentLabel = Label("NoAchievement", achievement.transform, "暂无成就", 0, 0).gameObject;
		// the list: a vertical scroll view whose grid gets one copy of the hidden item per achievement, in the game's order
		GameObject achView = Make("AchievementView", achievement.transform, 0, 0);
		achView.AddComponent<UIDraggablePanel>().scale = new Vector3(0f, 1f, 0f);
		UIGrid achGrid = Make("AchievementGrid", achView.transform, -100, 160).AddComponent<UIGrid>();
		achGrid.maxPerLine = 1;
		achGrid.cellHeight = 70f;
		achGrid.sorted = false;
		GameObject item = Make("AchievementItem", achGrid.transform, 0, 0, false);
		Box(item, 500, 60, 1f);
		item.AddComponent<UIDragPanelContents>();
		Label("Name", item.transform, "", -200, 10);
		Label("Des", item.transform, "", -50, 10);
		Label("Reward", item.transform, "", -200, -15);
		Label("Stage", item.transform, "", 180, 0);
		guiInit.achievementItem = item;
		Message(Button("AchievementBack", achievement.transform, 330, 200, "btn_back", buttonSound), guiObj, "BackToMain");

		// ---- sub menus: children of the main panel, parked one screen to the right, so they slide in with it ----
		// mode panel: the carousel of the three modes
		GameObject mode = Make("ModePanel", main.transform, 800, 0);
		gm.mode = mode;
		ModeManager mm = mode.AddComponent<ModeManager>();
		GameObject modeView = Make("ModeView", mode.transform, 0, 0);
		modeView.transform.localPosition = new Vector3(0, 0, 10);	// behind the other sub menus, which slide in at the same place
		modeView.AddComponent<UIDraggablePanel>();
		GameObject modeGrid = Make("ModeGrid", modeView.transform, 0, 0);
		UIGrid modeCells = modeGrid.AddComponent<UIGrid>();
		modeCells.cellWidth = 200f;
		modeCells.sorted = false;	// the modes in their own order (index 0, 1, 2)
		mm.center = modeGrid.AddComponent<UICenterOnChild>();
		ModeItem("OnePlayer", modeGrid.transform, 0, ModeChoise.ModeEnum.OnePlayer, mm, buttonSound);
		ModeItem("Coop", modeGrid.transform, 1, ModeChoise.ModeEnum.TwoPlayersCoop, mm, buttonSound);
		ModeItem("Versus", modeGrid.transform, 2, ModeChoise.ModeEnum.TwoPlayers, mm, buttonSound);
		Sprite(Make("EmptyNut1", mode.transform, -20, -150), "nut_empty");
		Sprite(Make("EmptyNut2", mode.transform, 20, -150), "nut_empty");
		mm.fullNut1 = Make("FullNut1", mode.transform, -20, -150, false);
		Sprite(mm.fullNut1, "nut_full");
		mm.fullNut2 = Make("FullNut2", mode.transform, 20, -150, false);
		Sprite(mm.fullNut2, "nut_full");

		// ---- catalogue ----
		GameObject illu = Make("IllustrationPanel", main.transform, 800, 0, false);
		gm.illustration = illu;
		IllustrateManager im = illu.AddComponent<IllustrateManager>();
		im.gm = gm;
		im.cardPrefab = CardPrefab();

		GameObject nav = Make("Nav", illu.transform, 0, 0);
		im.navObj = nav;
		TweenPosition navTween = nav.AddComponent<TweenPosition>();
		navTween.from = new Vector3(0, 0, 0);
		navTween.to = new Vector3(-800, 0, 0);
		navTween.duration = 0.4f;
		navTween.enabled = false;
		im.navTween = navTween;
		NavButton("ZombieNav", nav.transform, -250, IllustrationType.zombie, im, buttonSound);
		NavButton("CardNav", nav.transform, 0, IllustrationType.card, im, buttonSound);
		NavButton("AnimalNav", nav.transform, 250, IllustrationType.animal, im, buttonSound);

		GameObject scroll = Make("ScrollView", illu.transform, 0, 0, false);
		im.scrollViewObj = scroll;
		im.zombieGrid = Grid("Zombie", scroll.transform, out im.zombieObj);
		im.cardGrid = Grid("Card", scroll.transform, out im.cardObj);
		im.animalGrid = Grid("Animal", scroll.transform, out im.animalObj);
		im.centerScript = im.cardGrid.GetComponent<UICenterOnChild>();
		Button("IllustrationBack", illu.transform, 330, 200, "btn_back", buttonSound).AddComponent<BackBtn>().im = im;

		// ---- help and about-us ----
		GameObject help = Make("HelpPanel", main.transform, 800, 0, false);
		gm.helpObj = help;
		Sprite(help, "help_bg");
		Label("HelpText", help.transform, "拖动或点击屏幕瞄准，松开发射，击杀僵尸获得金币。", 0, 0);
		Button("HelpBack", help.transform, 330, 200, "btn_back", buttonSound).AddComponent<BackToMain>().gm = gm;

		GameObject about = Make("AboutUsPanel", main.transform, 800, 0, false);
		gm.aboutUsObj = about;
		Sprite(about, "about_bg");
		Label("AboutUsText", about.transform, "关于我们", 0, 0);
		Button("AboutUsBack", about.transform, 330, 200, "btn_back", buttonSound).AddComponent<BackToMain>().gm = gm;

		// the phone's back key: in front of the screen, so a touch on it never lands on what lies under it
		GameObject backKey = Button("BackKey", root.transform, -380, 220, "", null);
		backKey.transform.localPosition += new Vector3(0, 0, -10);
		Message(backKey, guiObj, "BackToMain");

		// ---- fireballs: one now, then one every 1.5 s, above the spawner ----
		GameObject fireBall = Engine.Prefab("FireBall");
		fireBall.AddComponent<ParticleSystem>().Play();
		GameObject spawner = new GameObject("FireBallSpawner");
		spawner.transform.position = new Vector3(0, 0, 20);
		spawner.AddComponent<RandomSpawnFireBall>().fireBall = fireBall;
	}

	// ---- pieces ----

	// The catalogue card: sprite, description label (shown when centred), press handling, scale tween.
	static GameObject CardPrefab()
	{
		GameObject card = Engine.Prefab("IllustrateCard");
		card.layer = 8;
		Box(card, 180, 240, 1f);
		card.AddComponent<UIDragPanelContents>();
		IllustrateButton ib = card.AddComponent<IllustrateButton>();
		TweenScale ts = card.AddComponent<TweenScale>();
		ts.from = new Vector3(0.8f, 0.8f, 0.8f);
		ts.to = new Vector3(1f, 1f, 1f);
		ts.duration = 0.2f;
		ts.enabled = false;
		InitIllustrateCards init = card.AddComponent<InitIllustrateCards>();
		init.ib = ib;
		GameObject bg = Make("Bg", card.transform, 0, 0);
		init.bgImg = Sprite(bg, "");
		UILabel text = Label("Text", card.transform, "", 0, -150);
		text.gameObject.SetActive(false);
		init.illuStrateText = text;
		ib.illustrateObj = text.gameObject;
		return card;
	}

	// A category's scroll view (NAMEView, a draggable panel) holding its grid (NAMEGrid, centred on a child).
	static UIGrid Grid(string name, Transform parent, out GameObject view)
	{
		view = Make(name + "View", parent, 0, 0, false);
		view.AddComponent<UIDraggablePanel>();
		GameObject g = Make(name + "Grid", view.transform, 0, 0);
		UIGrid grid = g.AddComponent<UIGrid>();
		grid.cellWidth = 200f;
		g.AddComponent<UICenterOnChild>();
		return grid;
	}

	static void ModeItem(string name, Transform grid, int index, ModeChoise.ModeEnum modeEnum, ModeManager mm, GameObject buttonSound)
	{
		GameObject item = Button(name, grid, 200 * index, 0, "mode_" + index, buttonSound);
		item.AddComponent<UIDragPanelContents>();
		item.AddComponent<ModeChoise>().Mode = modeEnum;
		NutBtns nut = item.AddComponent<NutBtns>();
		nut.index = index;
		nut.mm = mm;
	}

	static void NavButton(string name, Transform parent, float x, IllustrationType it, IllustrateManager im, GameObject buttonSound)
	{
		navBtns nb = Button(name, parent, x, 0, "nav_" + it, buttonSound).AddComponent<navBtns>();
		nb.im = im;
		nb.it = it;
	}

	// A button: sprite, collider and the click sound (SoundButtonManage.playSound) when a sound object is given.
	static GameObject Button(string name, Transform parent, float x, float y, string sprite, GameObject buttonSound)
	{
		GameObject go = Make(name, parent, x, y);
		Sprite(go, sprite);
		Box(go, 160, 60, 1f);
		if (buttonSound != null) Message(go, buttonSound, "playSound");
		return go;
	}

	static UISlider Slider(string name, Transform parent, float x, float y, GameObject receiver, string functionName)
	{
		GameObject go = Make(name, parent, x, y);
		Box(go, 200, 30, 1f);
		UISlider s = go.AddComponent<UISlider>();
		s.eventReceiver = receiver;
		s.functionName = functionName;
		return s;
	}
}
