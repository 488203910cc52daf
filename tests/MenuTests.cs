// Menu tests, played through the example's scenes with the touches and waits a command gives.
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Returns the world position; TestGame.Find fails the test with "no object" plus the path when
	/// nothing matches.
	/// </summary>
	static Vector3 Pos(string path) { return TestGame.Find(path).transform.position; }
	/// <summary>
	/// Counts only direct children, since a Transform enumerates its immediate children and not
	/// deeper ones.
	/// </summary>
	static int Children(string path) { return TestGame.Find(path).transform.Cast<Transform>().Count(); }

	// press on an item, drag it to a world point, release there (a swipe of a scroll view)
	static void Swipe(string path, Vector3 to)
	{
		GameObject go = TestGame.Find(path);
		// Each of press, drag and release is followed by its own Engine.Step, so every touch event
		// is handled in a separate frame. The item is pressed at its own position and let go at
		// the target.
		UICamera.Press(go, go.transform.position);
		Engine.Step();
		UICamera.Drag(go, to);
		Engine.Step();
		UICamera.Release(go, to);
		Engine.Step();
	}

	[Fact]
	public void StartLoadsFightInOnePlayerMode()
	{
		TestGame.Start();
		// Mode is preset to 0 (co-op), yet the test expects 1 afterwards, so StartGame must set
		// one-player mode whatever value it finds.
		CrossScene.Mode = 0;
		TestGame.Click("StartGame");
		Assert.Equal("loading", Engine.LoadedScene);
		UISlider slider = TestGame.Get<UISlider>("LoadingSlider");
		float first = slider.sliderValue;
		TestGame.Wait(0.1f);
		// Either the slider has advanced within 0.1 s, or loading already finished; both outcomes
		// pass.
		Assert.True(slider.sliderValue > first || Engine.LoadedScene == "FightScene");
		// Three seconds is the allowance for the loading scene to hand over to FightScene.
		TestGame.Wait(3f);
		Assert.Equal("FightScene", Engine.LoadedScene);
		Assert.Equal(1, CrossScene.Mode);
		Assert.Equal(GameMode.SingleMode, FightField.Logic.gameMode);
	}

	/// <summary>
	/// The mode numbers do not follow button order: OnePlayer is 1, Coop is 0 and Versus is 2.
	/// </summary>
	[Theory]
	[InlineData("OnePlayer", 1, GameMode.SingleMode)]
	[InlineData("Coop", 0, GameMode.CooperationMode)]
	[InlineData("Versus", 2, GameMode.CompeteMode)]
	public void ModeButtonsSetModeAndLoadFight(string button, int mode, GameMode gameMode)
	{
		TestGame.Start();
		TestGame.Click(button);
		Assert.Equal("loading", Engine.LoadedScene);
		TestGame.Wait(3f);
		Assert.Equal("FightScene", Engine.LoadedScene);
		Assert.Equal(mode, CrossScene.Mode);
		Assert.Equal(gameMode, FightField.Logic.gameMode);
	}

	[Theory]
	[InlineData("Help", "HelpPanel", "HelpBack")]
	[InlineData("Illustration", "IllustrationPanel", "IllustrationBack")]
	public void SubPanelsOpenAndClose(string button, string panel, string back)
	{
		TestGame.Start();
		TestGame.Click(button);
		// 0.6 s covers the slide. Afterwards the main panel sits at local x -800, the sub-panel at
		// world x 0, and positions are compared to one decimal place.
		TestGame.Wait(0.6f);
		Assert.True(TestGame.Find(panel).activeInHierarchy);
		Assert.Equal(-800f, TestGame.Find("MainPanel").transform.localPosition.x, 1);
		Assert.Equal(0f, Pos(panel).x, 1);
		TestGame.Click(back);
		TestGame.Wait(0.6f);
		Assert.False(TestGame.Find(panel).activeInHierarchy);
		Assert.Equal(0f, TestGame.Find("MainPanel").transform.localPosition.x, 1);
	}

	[Fact]
	public void CatalogueCategoriesCardsAndBack()
	{
		TestGame.Start();
		TestGame.Click("Illustration");
		TestGame.Wait(0.6f);
		// With fresh PlayerPrefs the grids hold 9 zombie, 10 card and 6 animal entries.
		Assert.Equal(9, Children("ZombieGrid"));
		Assert.Equal(10, Children("CardGrid"));
		Assert.Equal(6, Children("AnimalGrid"));

		TestGame.Click("CardNav");
		TestGame.Wait(0.5f);
		Assert.True(TestGame.Find("CardView").activeInHierarchy);
		Assert.False(TestGame.Find("ZombieView").activeInHierarchy);

		// Dragging a card onto the scroll view's own position centres it, which shows its
		// description text and its "card_2" background.
		Swipe("缓速卡", Pos("ScrollView"));
		TestGame.Wait(0.4f);
		UILabel text = TestGame.Get<UILabel>("缓速卡/Text");
		Assert.True(text.gameObject.activeInHierarchy);
		Assert.Equal("一定时间内降低所有僵尸的移动速度。", text.text);
		Assert.Equal("card_2", TestGame.Get<UISlicedSprite>("缓速卡/Bg").spriteName);

		// The first back click only closes the category's scroll view; the second leaves the
		// catalogue and slides the main panel back to x 0.
		TestGame.Click("IllustrationBack");
		Assert.False(TestGame.Find("ScrollView").activeInHierarchy);
		TestGame.Click("IllustrationBack");
		TestGame.Wait(0.6f);
		Assert.False(TestGame.Find("IllustrationPanel").activeInHierarchy);
		Assert.Equal(0f, TestGame.Find("MainPanel").transform.localPosition.x, 1);
		// Across the whole run, no error may have been logged.
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void CarouselShowsFullNutsOfCentredMode()
	{
		TestGame.Start();
		// The nuts are looked up before any swipe, and activeSelf is checked so a hidden parent
		// cannot mask their own state.
		GameObject nut1 = TestGame.Find("FullNut1"), nut2 = TestGame.Find("FullNut2");
		// Centring Coop shows one full nut, Versus shows two and OnePlayer shows none. Swiping
		// never loads a scene, so the menu stays loaded.
		Swipe("Coop", Pos("ModePanel"));
		TestGame.Wait(0.3f);
		Assert.True(nut1.activeSelf);
		Assert.False(nut2.activeSelf);
		Swipe("Versus", Pos("ModePanel"));
		TestGame.Wait(0.3f);
		Assert.True(nut1.activeSelf && nut2.activeSelf);
		Swipe("OnePlayer", Pos("ModePanel"));
		TestGame.Wait(0.3f);
		Assert.False(nut1.activeSelf || nut2.activeSelf);
		Assert.Equal("Menu", Engine.LoadedScene);
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void AchievementBackKeyMoreGamesQuit()
	{
		TestGame.Start();
		TestGame.Click("Achievement");
		TestGame.Wait(0.6f);
		// Opening achievements slides the main panel up to local y 577 instead of sideways.
		Assert.Equal(577f, TestGame.Find("MainPanel").transform.localPosition.y, 1);
		Assert.True(TestGame.Find("NoAchievement").activeSelf);
		// With nothing earned, the grid holds only the NoAchievement entry.
		Assert.Equal(1, Children("AchievementGrid"));
		TestGame.Click("BackKey");
		TestGame.Wait(0.6f);
		Assert.Equal(0f, TestGame.Find("MainPanel").transform.localPosition.y, 1);

		TestGame.Click("Help");
		TestGame.Wait(0.6f);
		TestGame.Click("BackKey");
		TestGame.Wait(0.6f);
		Assert.False(TestGame.Find("HelpPanel").activeInHierarchy);
		Assert.False(Engine.QuitRequested);

		TestGame.Click("MoreGames");
		Assert.Equal("http://moregames.example", Engine.OpenedURL);
		TestGame.Click("BackKey");
		Assert.True(Engine.QuitRequested);
		// The flag is cleared so that the Quit button's own request is what gets checked.
		Engine.QuitRequested = false;
		TestGame.Click("Quit");
		Assert.True(Engine.QuitRequested);

		// a one-player fight: 17 nuts at the empty sky earn 衰; the next menu lists every achievement
		TestGame.EnterFight(1);
		// Seventeen taps at (-1, 0.9) with 0.3 s between them fire nuts that hit nothing.
		for (int i = 0; i < 17; i++) {
			TestGame.Tap(-1f, 0.9f);
			TestGame.Wait(0.3f);
		}
		Assert.Equal("获得成就：衰", TestGame.Get<UILabel>("TipLabel").text);
		Engine.LoadScene("Menu");
		Engine.Step();
		// Once something is earned, NoAchievement is hidden but stays a child, hence the 1 in the
		// expected count of 1 + 9 + 17 + 13 = 40.
		Assert.False(TestGame.Find("NoAchievement").activeSelf);
		Assert.Equal(1 + 9 + 17 + 13, Children("AchievementGrid"));
		Assert.Equal("连续10颗子弹未命中。", TestGame.Get<UILabel>("衰/Des").text);
		// An earned achievement shows an empty stage label; unearned ones show progress over
		// target, such as 0/1 or 0/10.
		Assert.Equal("", TestGame.Get<UILabel>("衰/Stage").text);
		Assert.Equal("0/1", TestGame.Get<UILabel>("挫/Stage").text);
		Assert.Equal("0/10", TestGame.Get<UILabel>("战场新兵/Stage").text);
	}

	[Fact]
	public void VolumeSlidersSaveAndRestore()
	{
		TestGame.Start();
		UISlider effect = TestGame.Get<UISlider>("EffectSlider"), music = TestGame.Get<UISlider>("MusicSlider");
		// With empty PlayerPrefs, both sliders and the music start at full volume 1.
		Assert.Equal(1f, effect.sliderValue);
		Assert.Equal(1f, music.sliderValue);
		Assert.Equal(1f, TestGame.Get<AudioSource>("Music").volume);

		effect.sliderValue = 0.3f;	// the sliders moved to 30% / 60%
		music.sliderValue = 0.6f;
		Engine.Step();
		// The effect slider drives both the Nurse and ButtonSound sources, while the music slider
		// drives only Music.
		Assert.Equal(0.3f, TestGame.Get<AudioSource>("Nurse").volume, 2);
		Assert.Equal(0.3f, TestGame.Get<AudioSource>("ButtonSound").volume, 2);
		Assert.Equal(0.6f, TestGame.Get<AudioSource>("Music").volume, 2);
		// Moving a slider does not save anything; the key stays absent (default -1) until
		// SaveVolume is clicked.
		Assert.Equal(-1f, PlayerPrefs.GetFloat("effectVolume", -1f));

		TestGame.Click("SaveVolume");
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("effectVolume"), 2);
		Assert.Equal(0.6f, PlayerPrefs.GetFloat("musicVolume"), 2);

		// Loading Menu directly skips TestGame.Start, so PlayerPrefs are not reset and the sliders
		// read back the saved values.
		Engine.LoadScene("Menu");	// the next start (PlayerPrefs kept)
		Engine.Step();
		Assert.Equal(0.3f, TestGame.Get<UISlider>("EffectSlider").sliderValue, 2);
		Assert.Equal(0.6f, TestGame.Get<UISlider>("MusicSlider").sliderValue, 2);
		Assert.Equal(0.6f, TestGame.Get<AudioSource>("Music").volume, 2);
		Assert.Equal(0.3f, TestGame.Get<AudioSource>("Nurse").volume, 2);
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void NurseMusicAndFireballs()
	{
		TestGame.Start();
		AudioSource music = TestGame.Get<AudioSource>("Music");
		Assert.Same(music.clip, music.LastPlayed);
		Assert.Contains(music.clip.name, new[] { "menu_music_1", "menu_music_2" });

		Animation anim = TestGame.Get<Animation>("Nurse");
		TestGame.Wait(1.1f);
		// After 1.1 s the nurse plays one of two skills. Only nurse_skill2 plays her sound and the
		// Hearts particles.
		bool skill2 = anim.IsPlaying("nurse_skill2");
		Assert.True(skill2 || anim.IsPlaying("nurse_skill1"));
		Assert.Equal(skill2, TestGame.Get<AudioSource>("Nurse").LastPlayed != null);
		Assert.Equal(skill2, TestGame.Get<ParticleSystem>("Hearts").isPlaying);
		TestGame.Wait(2.6f);
		// By 3.7 s she has returned to nurse_idle.
		Assert.True(anim.IsPlaying("nurse_idle"));

		int fireballs = 0;
		// Matching by clone name counts every fireball instance still in the scene at 3.7 s.
		foreach (GameObject go in Engine.SceneObjects)
			if (go.name == "FireBall(Clone)") fireballs++;
		Assert.Equal(3, fireballs);	// at 0, 1.5 and 3 s
		Assert.Equal(0, Engine.ErrorCount);
	}

	// The catalogue's category rule: each nav button shows its own grid only and centres on it.
	[Theory]
	[InlineData("ZombieNav", "ZombieView", "市民")]
	[InlineData("AnimalNav", "AnimalView", "1松鼠NO.1")]
	public void CatalogueCategoryShowsOnlyItsGrid(string nav, string view, string card)
	{
		TestGame.Start();
		TestGame.Click("Illustration");
		TestGame.Wait(0.6f);
		TestGame.Click(nav);
		TestGame.Wait(0.5f);
		// For each of the three views, it is active exactly when it is the chosen category's view.
		foreach (string v in new[] { "ZombieView", "CardView", "AnimalView" })
			Assert.Equal(v == view, TestGame.Find(v).activeInHierarchy);
		// Centring the category's card shows its Text child, the same rule the card category
		// follows.
		Swipe(card, Pos("ScrollView"));
		TestGame.Wait(0.4f);
		Assert.True(TestGame.Find(card + "/Text").activeInHierarchy);
	}
}
