// The fight scene's interface (timers, versus end, pause, shop, billing, trial, tutorial, achievements),
// played through the example's scenes; then the shop, slot, achievement and tutorial rules they rest on.
using UnityEngine;
using Xunit;
using static TestGame;

public class ShopTests
{
	static GameObject Observer { get { return GameObject.FindGameObjectWithTag("observer"); } }
	static T Obs<T>() where T : Component { return Observer.GetComponent<T>(); }
	static string Text(string path) { return TestGame.Get<UILabel>(path).text; }
	static bool Active(string path) { GameObject go = Engine.Find(path); return go != null && go.activeInHierarchy; }
	static int Gold { get { return Obs<GoldManage>().goldNumPlayer1; } }
	static Charge Billing { get { return TestGame.Get<Charge>("Charge"); } }
	static string LastRequest { get { return AndroidJavaObject.LastCall + " " + AndroidJavaObject.LastCallArgs[0]; } }

	// The match clock, the gold saved every 30 s, the play-time gold and the online-time reward.
	[Fact]
	public void Timers()
	{
		Unlocked(1);
		Obs<GameLogic>().CancelInvoke("RandomCreateZombie");	// no bite or knife moves the gold
		Obs<HumanManager>().CancelInvoke("RandomCreateHuman");
		string[] mmss = Text("TimeLabel").Split(':');
		int seconds = int.Parse(mmss[0]) * 60 + int.Parse(mmss[1]);
		TestGame.Wait(5f);
		Assert.Equal(string.Format("00:{0:00}", seconds + 5), Text("TimeLabel"));	// the clock ticks every second
		PlayerPrefs.SetInt("GoldSum", -1);
		TestGame.Wait(25.2f);
		Assert.Equal(Gold, PlayerPrefs.GetInt("GoldSum"));

		TestGame.Wait(299.5f - Time.time);
		int before = Gold;
		TestGame.Wait(3f);
		Assert.Equal(before + 100, Gold);	// GameTime: 5 minutes of play, paid once

		while (Time.time < 320f && !Text("TipLabel").StartsWith("在线时间")) Engine.Step();
		Assert.True(Active("TipWindow"));
		Assert.Equal("在线时间5分钟,奖励50金币", Text("TipLabel"));

		// a login a year after the last one starts the login streak again
		PlayerPrefs.SetInt("oldYear", System.DateTime.Now.Year - 1);
		PlayerPrefs.SetInt("oldDay", System.DateTime.Now.DayOfYear);
		PlayerPrefs.SetInt("continuousTime", 5);
		EnterFight(1);
		Assert.Equal(1, SystemTime.continuousTime);
	}

	// At 300 s the versus round pauses and shows the winner and both players' gold.
	[Fact]
	public void VersusEnd()
	{
		Unlocked(1);
		CrossScene.Mode = 2;
		Engine.LoadScene("FightScene");
		TestGame.Wait(299f);
		Assert.False(Active("WinWindow"));
		TestGame.Wait(1.5f);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Active("WinWindow"));
		Assert.Equal("势均力敌", Text("WinInfo0"));
		// the online-time reward of the same instant (SystemTime, 300 s) lands after the labels are written
		Assert.Matches("^玩家1: [0-9]+金币$", Text("WinInfo1"));
		Assert.Matches("^玩家2: [0-9]+金币$", Text("WinInfo2"));
		TestGame.Click("WinBackBtn");
		TestGame.Wait(1f);
		Assert.Equal("Menu", Engine.LoadedScene);
	}

	// Pause and resume, the single / double toggle, back to the menu.
	[Fact]
	public void PauseToggleBack()
	{
		Fight(1);
		TestGame.Click("PauseBtn");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Active("PausePanel"));
		TestGame.Click("ResumeBtn");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Active("PausePanel"));

		Assert.False(Active("DoubleControl"));
		TestGame.Click("SingleDoubleBtn");
		Assert.True(Active("DoubleControl"));
		Assert.False(Active("Field"));
		Assert.True(Active("Player2Cards"));
		Assert.Equal(GameMode.CooperationMode, Obs<GameLogic>().gameMode);
		Assert.Equal("singleMode", TestGame.Get<UISlicedSprite>("SingleDoubleBtn").spriteName);
		TestGame.Click("SingleDoubleBtn");
		Assert.True(Active("Field"));
		Assert.False(Active("DoubleControl"));
		Assert.Equal(GameMode.SingleMode, Obs<GameLogic>().gameMode);

		TestGame.Click("PauseBtn");
		TestGame.Click("BackBtn");
		Assert.Equal(1f, Time.timeScale);
		TestGame.Wait(1f);
		Assert.Equal("Menu", Engine.LoadedScene);
	}

	// The shop opens paused on the animal tab, the tabs switch windows, closing resumes.
	[Fact]
	public void ShopOpensAndCloses()
	{
		Fight(1);
		TestGame.Click("ShopButton");
		Assert.True(Active("Shop"));
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Active("Shop/Animals"));
		Assert.False(Active("Shop/Cards"));
		TestGame.Click("CardTab");
		Assert.True(Active("Shop/Cards/cards08"));
		Assert.False(Active("Shop/Animals"));
		TestGame.Click("GoldTab");
		Assert.True(Active("Shop/Golds"));
		Assert.False(Active("Shop/Cards"));
		TestGame.Click("CloseShop");
		Assert.False(Active("Shop"));
		Assert.Equal(1f, Time.timeScale);
	}

	// A card bought with gold is unlocked, saved and can drop; short of gold it is refused.
	[Fact]
	public void BuyCardWithGold()
	{
		Fight(1);
		TestGame.Click("ShopButton");
		TestGame.Click("CardTab");
		Assert.Equal("200金币", Text("cards01/Price"));
		TestGame.Click("Shop/Cards/cards01");
		Assert.Equal("需要花费200金币", Text("BuyPrice"));
		TestGame.Click("Buy");
		Assert.Equal("800", Text("GoldLabel1"));
		Assert.False(Active("BuyWindow"));
		Assert.False(Active("cards01/Lock"));
		Assert.Equal("010000000", PlayerPrefs.GetString("normalCard"));
		Assert.Equal("card_1", CardDataManager.GetDropCardItem(true));

		TestGame.Click("Shop/Cards/cards08");
		TestGame.Click("Buy");
		Assert.Equal("金币不足", Text("BuyPrice"));
		Assert.Equal("800", Text("GoldLabel1"));
		Assert.True(Active("cards08/Lock"));

		// the gold saved 30 s on is what is left after the purchase
		TestGame.Click("CloseShop");
		Obs<GameLogic>().CancelInvoke("RandomCreateZombie");
		Obs<HumanManager>().CancelInvoke("RandomCreateHuman");
		TestGame.Wait(30.5f);
		Assert.Equal(800, PlayerPrefs.GetInt(PlayerPreKey.GoldSum));
	}

	// An animal bought with gold is unlocked and saved.
	[Fact]
	public void BuyAnimalWithGold()
	{
		Unlocked(1);
		DataManage data = FightField.Battery1.GetComponent<DataManage>();
		TestGame.Click("Battery1");
		Assert.Equal(AnimalType.Squirrel, data.mAnimalType);
		Assert.Equal("此动物尚未解锁，请至商店界面解锁此动物", Text("TipLabel"));

		TestGame.Click("ShopButton");
		Assert.True(Active("Animal2/Lock"));
		TestGame.Click("Animal2");
		Assert.Equal("需要花费1000金币", Text("BuyPrice"));
		int before = Gold;
		TestGame.Click("Buy");
		Assert.Equal(before - 1000, Gold);
		Assert.False(Active("Animal2/Lock"));
		Assert.Equal("101000", PlayerPrefs.GetString("animalCardString"));
	}

	// A coin pack sends a billing request; unpaid, no coins; the test's success callback adds them.
	[Fact]
	public void CoinPackWithMoney()
	{
		Fight(1);
		TestGame.Click("ShopButton");
		TestGame.Click("GoldTab");
		Assert.Equal("2元", Text("Coins0/Price"));
		TestGame.Click("Coins0");
		Assert.Equal("需要花费2RMB", Text("BuyPrice"));
		TestGame.Click("Buy");
		Assert.Equal("sendSMS 2", LastRequest);
		TestGame.Click("CloseShop");
		TestGame.Wait(5f);
		Assert.Equal(1000, Gold);

		Billing.SucceedInCharge("success");
		Assert.Equal("3000", Text("GoldLabel1"));
		Assert.Equal("购买金币成功，增加金币:2000", Text("TipLabel"));
	}

	// Slots unlock from the saved count; a locked one asks for money, unpaid gives nothing.
	[Fact]
	public void CardSlots()
	{
		Fight(1);
		Assert.True(Active("Card0"));
		Assert.Equal("卡位 单", TestGame.Get<UISlicedSprite>("CardSlot0").spriteName);
		Assert.False(Active("Card1"));
		TestGame.Click("CardSlot1");
		Assert.Equal("sendSMS 2", LastRequest);
		TestGame.Wait(5f);
		Assert.False(Active("Card1"));
		Assert.Equal(0, PlayerPrefs.GetInt("cardlocationcount", 0));

		Billing.SucceedInCharge("success");
		Assert.True(Active("Card1"));
		Assert.Equal(1, PlayerPrefs.GetInt("cardlocationcount", 0));
		Assert.Equal("购买卡槽成功", Text("TipLabel"));
		TestGame.Click("CardSlot2");
		Assert.Equal("sendSMS 5", LastRequest);

		Engine.LoadScene("FightScene");
		Engine.Step();
		Assert.True(Active("Card1"));
		Assert.False(Active("Card2"));
	}

	// The trial: tutorial and all animals first, the unlock prompt at 180 s, unpaid -> cancelled,
	// gold cleared, menu; the next fight prompts at once; a test's success callback unlocks and reloads.
	[Fact]
	public void Trial()
	{
		Fight(1);
		Assert.True(TutorialManager.TutorialFlag);
		Assert.Equal("111111", ShopItemDataManager.animalCardString);
		TestGame.Wait(179.5f);
		Assert.False(Active("UnlockWindow"));
		TestGame.Wait(0.7f);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Active("UnlockWindow"));
		Assert.Equal("试玩结束！花费5元解锁游戏？", Text("UnlockLabel"));

		TestGame.Click("UnlockBtn");
		Assert.Equal("sendSMS 5", LastRequest);
		TestGame.Wait(5.1f);
		Assert.Equal("取消解锁 ，游戏回到菜单界面", Text("TipLabel"));
		Assert.Equal(0, PlayerPrefs.GetInt("GoldSum", -1));
		TestGame.Wait(2.1f);
		Assert.Equal("Menu", Engine.LoadedScene);
		Assert.Equal(0, PlayerPrefs.GetInt("active", 0));

		Engine.LoadScene("FightScene");
		Engine.Step();
		Assert.True(Active("UnlockWindow"));
		Assert.Equal(0f, Time.timeScale);
		// the prompt covers the fight: a touch on the pause or shop button behind it lands on the window
		TestGame.Click("PauseBtn");
		TestGame.Click("ShopButton");
		TestGame.Wait(1f);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("00:01", Text("TimeLabel"));
		Assert.False(Active("Shop"));
		GameObject first = Observer;
		TestGame.Click("UnlockBtn");
		Billing.SucceedInCharge("success");
		Assert.Equal("解锁成功，奖励金币500,游戏即将重新加载。", Text("TipLabel"));
		Assert.True(Active("TipWindow"));
		Assert.Equal(1, PlayerPrefs.GetInt("active"));
		TestGame.Wait(3.2f);
		Assert.NotSame(first, Observer);
		Assert.False(Active("UnlockWindow"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("500", Text("GoldLabel1"));
		Assert.False(TutorialManager.TutorialFlag);	// the trial's tutorial ends with it
	}

	// The tutorial's five steps, finished in order; cards handed out at steps 2 and 3.
	[Fact]
	public void Tutorial()
	{
		Fight(1);
		TestGame.Wait(30.1f);
		Assert.True(Active("Tutorial0"));
		TestGame.Click("Battery1");
		Assert.False(Active("Tutorial0"));
		TestGame.Wait(10.1f);
		Assert.True(Active("Tutorial1"));
		TestGame.Click("Plus1");
		Assert.False(Active("Tutorial1"));
		TestGame.Wait(10.1f);
		Assert.True(Active("Tutorial2"));
		Assert.Equal("card_6", TestGame.Get<UISlicedSprite>("Card0").spriteName);
		UseCard("Card0");
		Assert.False(Active("Tutorial2"));
		TestGame.Wait(10.1f);
		Assert.True(Active("Tutorial3"));
		Assert.Equal("card_0", TestGame.Get<UISlicedSprite>("Card0").spriteName);
		UseCard("Card0");
		Assert.False(Active("Tutorial3"));
		TestGame.Wait(10.1f);
		Assert.True(Active("Tutorial4"));
		TestGame.Click("ShopButton");
		Assert.False(Active("Tutorial4"));
		Assert.False(TutorialManager.TutorialFlag);
	}

	// Five cards used in one-player mode earn "卡片的滋味": flag saved, 500 gold, shown for 5 s.
	[Fact]
	public void Achievement()
	{
		Fight(1);
		for (int i = 0; i < 4; i++)
		{
			PickCard("card_2");
			UseCard("Card0");
		}
		PickCard("card_2");
		int before = Gold;
		UseCard("Card0");
		Assert.Equal(before + 500, Gold);
		Assert.True(Active("TipWindow"));
		Assert.Equal("获得成就：卡片的滋味", Text("TipLabel"));
		Assert.Equal('1', PlayerPrefs.GetString("otherAchievement")[8]);
		TestGame.Wait(5.1f);
		Assert.False(Active("TipWindow"));
	}

	// ---- rules ----

	[Fact]
	public void Rule_UnlockStringsInPrefs()
	{
		Fight(1);
		CardDataManager.UnlockCard("card_3");
		CardDataManager.UnlockCard("fight_2");
		CardDataManager.UnlockCard("card_8");	// the last place of each string
		CardDataManager.UnlockCard("fight_7");
		Assert.Equal("000100001", PlayerPrefs.GetString("normalCard"));
		Assert.Equal("00100001", PlayerPrefs.GetString("fightCard"));
		Assert.Equal(1, CardDataManager.GetCardsUnlockState("card_3"));
		Assert.Equal(0, CardDataManager.GetCardsUnlockState("card_4"));

		Obs<ShopItemDataManager>().Init();
		Assert.Equal("100000", ShopItemDataManager.animalCardString);
		ShopItemDataManager.UnlockAnimalCard(3);
		Assert.Equal("100100", PlayerPrefs.GetString("animalCardString"));
		Assert.True(ShopItemDataManager.CanUseThisAnimal(AnimalType.Monkey, 1));
		Assert.False(ShopItemDataManager.CanUseThisAnimal(AnimalType.Monkey, 0));
		Assert.False(ShopItemDataManager.CanUseThisAnimal(AnimalType.Bear, 0));
	}

	[Fact]
	public void Rule_SlotPricesByCount()
	{
		Fight(1);
		TestGame.Click("SingleDoubleBtn");	// player 2's slots show, still locked
		int[] price = { 2, 5, 5, 10, 10 };
		for (int n = 0; n < 5; n++)
		{
			TestGame.Click("CardSlot" + (n + 1));
			Assert.Equal("sendSMS " + price[n], LastRequest);
			Billing.SucceedInCharge("success");
			Assert.Equal(n + 1, PlayerPrefs.GetInt("cardlocationcount", 0));
		}
		int calls = AndroidJavaObject.CallLog.Count;
		TestGame.Click("P2CardSlot5");
		Assert.Equal(calls, AndroidJavaObject.CallLog.Count);
	}

	[Fact]
	public void Rule_AchievementTargetsAndRewards()
	{
		Fight(1);
		Achievement ach = Obs<Achievement>();
		GoldManage gm = Obs<GoldManage>();
		gm.addGold(999, true);
		Assert.Equal('0', ach.coinAchievement[0]);
		gm.addGold(1, true);
		Assert.Equal('1', PlayerPrefs.GetString("coinAchievement")[0]);
		Assert.Equal("获得成就：第一桶金", Text("TipLabel"));
		Assert.Equal(2000 + 50, Gold);
		Assert.Equal(1050, PlayerPrefs.GetInt("addedCoin"));	// the lifetime total outlives the session

		for (int i = 0; i < 9; i++) ach.KilledZombie(ZombieType.Boy);
		Assert.Equal('0', ach.zombieAchievement[0]);
		ach.KilledZombie(ZombieType.Boy);
		Assert.Equal('1', PlayerPrefs.GetString("zombieAchievement")[0]);
		Assert.Equal(2050 + 20, Gold);
		ach.KilledZombie(ZombieType.Boy);	// kills between stages are kept too
		Assert.Equal(11, PlayerPrefs.GetInt("killedZombieCount"));
		Assert.Equal(11, PlayerPrefs.GetInt("killedBoyZombieCount"));

		for (int i = 0; i < 14; i++) ach.SendedBullet(false);
		Assert.Equal("获得成就：战场新兵", Text("TipLabel"));
		ach.SendedBullet(false);	// its target is 15 misses (the description says 10)
		Assert.Equal("获得成就：衰", Text("TipLabel"));
		Assert.Equal(2070 + 30, Gold);

		// past the fifth coin stage the lifetime total still counts towards the two highest
		gm.addGold(100000, true);
		gm.addGold(900000, true);
		Assert.Equal("1111111", PlayerPrefs.GetString("coinAchievement").Substring(0, 7));

		// every fall to zero counts; the tenth earns "矮穷挫"
		for (int i = 0; i < 10; i++) { gm.addGold(1, true); gm.addGold(-10000000, true); }
		Assert.Equal("获得成就：矮穷挫", Text("TipLabel"));
		Assert.Equal("1111111110", PlayerPrefs.GetString("coinAchievement"));
	}

	[Fact]
	public void Rule_TutorialStepsInOrder()
	{
		Fight(1);
		TutorialManager tm = Obs<TutorialManager>();
		TestGame.Wait(30.1f);
		Assert.Equal(0, tm.current);
		tm.FinishTutorial(1);
		Assert.Equal(0, tm.current);
		Assert.True(Active("Tutorial0"));
		tm.FinishTutorial(0);
		tm.FinishTutorial(0);
		Assert.Equal(1, tm.current);
		TestGame.Wait(9.8f);
		Assert.False(Active("Tutorial1"));
		TestGame.Wait(0.3f);
		Assert.True(Active("Tutorial1"));
	}
}
