// Fight tests (rounds, waves, aiming, bullets, animals, super attacks, humans), played through the
// example's scenes, then the rules they rest on.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static TestGame;

public class FightTests : System.IDisposable
{
	// No script may fail while a test plays (the engine logs a script's exception and goes on).
	readonly int errors = Engine.ErrorCount;

	public void Dispose()
	{
		Time.timeScale = 1f;
		Assert.True(Engine.ErrorCount == errors, "script error: " + Engine.LastError);
	}

	static BatteryAction Battery(int player)
	{
		return (player == 1 ? FightField.Battery1 : FightField.Battery2).GetComponent<BatteryAction>();
	}

	static int Bullets(int player)
	{
		return Live<NutBullet>().Count(n => n.Shotter == (player == 1 ? NutBullet.SendPlayer.Player1 : NutBullet.SendPlayer.Player2));
	}

	// ---- played as a player plays ----

	[Theory]
	[InlineData(1)]
	[InlineData(0)]
	[InlineData(2)]
	public void RoundSetUpPerMode(int mode)
	{
		TestGame.Start();
		PlayerPrefs.SetInt(PlayerPreKey.GoldSum, 1234);
		EnterFight(mode);
		GameLogic gl = FightField.Logic;

		Assert.Contains(gl.backGround.spriteName, new[] { "field", "farm", "street" });
		Assert.Equal(mode != 1, FightField.DoubleControl.activeInHierarchy);
		Assert.Equal(mode == 1, FightField.Field.activeInHierarchy);
		if (mode == 2)
		{
			Assert.Equal(GameMode.CompeteMode, gl.gameMode);
			Assert.Equal(1000, Gold1);
			Assert.Equal(1000, Gold2);
			Assert.True(gl.IsInvoking("GetStatisticalInfo"));
		}
		else
		{
			Assert.Equal(mode == 1 ? GameMode.SingleMode : GameMode.CooperationMode, gl.gameMode);
			Assert.Equal(1234, Gold1);
			Assert.False(gl.IsInvoking("GetStatisticalInfo"));
		}
		Assert.True(FightUI.AddCards.isAddCards);
		TestGame.Wait(2.2f);
		Assert.Single(Live<Zombie>());
	}

	[Fact]
	public void ZombieWaves()
	{
		TestGame.Fight(1);
		TestGame.Wait(2.2f);
		Zombie first = Live<Zombie>().Single();
		TestGame.Wait(3f);
		Assert.Equal(2, Live<Zombie>().Count);

		// the first one walks across and leaves at the far dead zone
		FightField.Logic.CancelInvoke("RandomCreateZombie");
		FightField.Observer.GetComponent<HumanManager>().CancelInvoke("RandomCreateHuman");
		float x0 = first.transform.position.x;
		TestGame.Wait(5f);
		Assert.True(Mathf.Abs(first.transform.position.x) < Mathf.Abs(x0) || first.zombieType == ZombieType.TaxiDriver);
		for (int i = 0; i < 90 && first.gameObject.activeSelf; i++) TestGame.Wait(1f);
		Assert.False(first.gameObject.activeSelf);
		Assert.True(first.isDead);
	}

	[Fact]
	public void AimAndFireOnePlayer()
	{
		QuietFight(1);
		TestGame.Wait(0.5f);
		int gold = Gold1;
		Transform gun = FightField.Battery1.transform.Find("Gun1");

		Tap(0.8f, 0f);
		Assert.NotEqual(Quaternion.identity, gun.localRotation);
		Assert.Equal(1, Bullets(1));
		Assert.Equal(gold - 1, Gold1);

		// short of gold: a tip and no shot (the first fall to 0 earns the 50 of the achievement "穷光蛋")
		FightField.Logic.gm.addGold(-100000, true);
		FightField.Logic.gm.addGold(-100000, true);
		TestGame.Wait(0.5f);
		int before = Bullets(1);
		Tap(-0.5f, 0f);
		Assert.Equal(before, Bullets(1));
		Assert.Equal(0, Gold1);
		Assert.True(TestGame.Find("TipWindow").activeSelf);
		Assert.Equal("金币不足，请至商店界面购买", TestGame.Get<UILabel>("TipLabel").text);
	}

	[Fact]
	public void AimAndFireTwoPlayers()
	{
		QuietFight(2);	// the bought game: no tutorial, so a killed zombie may drop a card
		TestGame.Wait(0.5f);
		Aim("AimPoint1", 0.5f, 0.2f);
		Aim("AimPoint2", -0.5f, -0.2f);
		Assert.Equal(1, Bullets(1));
		Assert.Equal(1, Bullets(2));
		Assert.Equal(999, Gold1);
		Assert.Equal(999, Gold2);
		Assert.Equal(0.5f, TestGame.Find("AimPoint1").transform.position.x, 3);

		// releasing next to a dropped card picks it up instead of firing: a zombie killed drops the card
		// just bought
		CardDataManager.UnlockCard("card_2");
		FightField.Logic.SpawnZombieAtPos(new Vector3(0.6f, 0.1f, 0f), ZombieType.Boy);
		TestGame.Wait(2.2f);
		Hit(Live<Zombie>().Single());
		TestGame.Wait(3.5f);	// the corpse leaves, the card stays
		GameObject card = GameObject.FindGameObjectWithTag("dropCard");
		int gold = Gold1;
		Aim("AimPoint1", card.transform.position.x, card.transform.position.y);
		Assert.Equal(gold, Gold1);
		Engine.Step();
		Assert.True(card == null);	// picked up into a hand card
		Assert.Contains(Live<ChangeCard>(), c => c.gameObject.tag == "player1Card" && c.Card.enabled && c.Card.spriteName == "card_2");
	}

	[Fact]
	public void BulletsAndKills()
	{
		GameLogic gl = QuietFight(1);
		BatteryAction.reduceHitRate_Player1 = -100;	// every hit lands
		try
		{
			gl.SpawnZombieAtPos(new Vector3(0.3f, 0f, 0f), ZombieType.Boy);
			TestGame.Wait(2.2f);	// the first spawn is immune for 2 s
			Zombie z = Live<Zombie>().Single();
			int gold = Gold1;
			Vector3 p = z.colliderObj.transform.position;
			Tap(p.x, p.y);
			TestGame.Wait(0.5f);
			Assert.True(z.removedFormObserver);
			Assert.Equal(1, gl.dieZombieNum);
			Assert.Contains(Live<CoinJump>(), c => true);	// the coin value shows
			Assert.Single(Live<CoinControl>());
			TestGame.Wait(4f);	// the coin waits 2 s, then flies to player 1's goal
			Assert.Equal(gold - 1 + z.worth, Gold1);
			Assert.Empty(Live<CoinControl>());
			TestGame.Wait(2f);
			Assert.False(z.gameObject.activeSelf);	// the corpse returns to the pool after 3 s
		}
		finally { BatteryAction.reduceHitRate_Player1 = 0; }
	}

	[Fact]
	public void SwitchAnimalAndBulletSize()
	{
		TestGame.Fight(1);	// the first play unlocks every animal for the trial
		DataManage data = FightField.Battery1.GetComponent<DataManage>();
		Assert.Equal("1", FightUI.PriceLabel1.text);
		TestGame.Click("Plus1");
		Assert.Equal(1, DataManage.bulletSize_Player1);
		Assert.Equal("2", FightUI.PriceLabel1.text);
		TestGame.Click("Battery1");
		Assert.Equal(AnimalType.Monkey, data.mAnimalType);
		Assert.Equal(BatteryAction.BulletType.Banana, Battery(1).TypeBullet);
		Assert.Equal("4", FightUI.PriceLabel1.text);
		TestGame.Click("Plus1");
		Assert.Equal("6", FightUI.PriceLabel1.text);
		TestGame.Click("Minus1");
		Assert.Equal("4", FightUI.PriceLabel1.text);
		TestGame.Click("Battery1");
		Assert.Equal(AnimalType.Bear, data.mAnimalType);
		Assert.Equal("6", FightUI.PriceLabel1.text);
		TestGame.Click("Battery1");
		Assert.Equal(AnimalType.Squirrel, data.mAnimalType);

		// player 2's battery, hidden and shown again by the single / double toggle, starts again from
		// the squirrel
		TestGame.Click("SingleDoubleBtn");
		TestGame.Click("Battery2");
		Assert.Equal("4", FightUI.PriceLabel2.text);
		TestGame.Click("SingleDoubleBtn");
		TestGame.Click("SingleDoubleBtn");
		Assert.Equal("1", FightUI.PriceLabel2.text);
		TestGame.Click("Battery2");
		Assert.Equal(AnimalType.Monkey, FightField.Battery2.GetComponent<DataManage>().mAnimalType);

		// a later play: only the small squirrel is unlocked
		Unlocked(1);
		data = FightField.Battery1.GetComponent<DataManage>();
		TestGame.Click("Battery1");
		Assert.Equal(AnimalType.Squirrel, data.mAnimalType);
		Assert.Equal("此动物尚未解锁，请至商店界面解锁此动物", TestGame.Get<UILabel>("TipLabel").text);
		TestGame.Click("Plus1");
		Assert.Equal(0, DataManage.bulletSize_Player1);
		Assert.Equal("1", FightUI.PriceLabel1.text);
	}

	[Fact]
	public void SuperAttack()
	{
		QuietFight(1);
		DataManage data = FightField.Battery1.GetComponent<DataManage>();
		TestGame.Wait(0.5f);
		Tap(0.5f, 0f);
		Assert.Equal(0.01f, FightUI.EnergySlider1.sliderValue, 3);

		FightUI.EnergySlider1.sliderValue = 0.995f;	// as after 99 more shots
		TestGame.Wait(0.5f);
		Tap(0.5f, 0f);
		Assert.True(data.isEnegyFull);
		Assert.Equal(BatteryAction.BulletType.LionBullet, Battery(1).TypeBullet);

		int gold = Gold1;
		TestGame.Wait(0.5f);
		Tap(0.5f, 0f);	// the super nut volley, free
		TestGame.Wait(2f);
		System.Reflection.FieldInfo rate = typeof(NutBullet).GetField("animalRate", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
		Assert.NotEmpty(Live<NutBullet>().Where(n => n.IsSuper));
		Assert.All(Live<NutBullet>().Where(n => n.IsSuper), n => Assert.Equal(90, (int)rate.GetValue(n)));	// not the size's rate
		Assert.Equal(gold, Gold1);
		TestGame.Wait(2f);
		Assert.False(data.isEnegyFull);
		Assert.Equal(0f, FightUI.EnergySlider1.sliderValue);
		Assert.Equal(BatteryAction.BulletType.Nut, Battery(1).TypeBullet);

		// the monkey's super banana keeps the battery shut until ActualAttack, 4 s after it is thrown
		TestGame.Fight(1).CancelInvoke("RandomCreateZombie");	// the first play: every animal
		TestGame.Click("Battery1");
		FightUI.EnergySlider1.sliderValue = 0.995f;
		Tap(0.1f, 0.6f);
		TestGame.Wait(2f);
		Assert.Equal(BatteryAction.BulletType.LionBullet, Battery(1).TypeBullet);
		gold = Gold1;
		Tap(0.1f, 0.6f);
		TestGame.Wait(1f);
		Assert.Single(Live<BananaBullet>(), b => b.isSuper);
		TestGame.Wait(1.5f);	// the super banana's path has ended
		Assert.Empty(Live<BananaBullet>());
		Tap(0.1f, 0.6f);
		TestGame.Wait(1f);
		Assert.Empty(Live<BananaBullet>());	// no second super banana
		TestGame.Wait(1f);
		Assert.Equal(BatteryAction.BulletType.Banana, Battery(1).TypeBullet);
		Tap(0.1f, 0.6f);
		Tap(0.1f, 0.6f);
		Assert.Equal(gold - 4, Gold1);
		TestGame.Wait(0.5f);
		Assert.NotEqual(FightField.Battery1.transform.position, Live<BananaBullet>().Single().transform.position);
	}

	[Fact]
	public void Humans()
	{
		GameLogic gl = TestGame.Fight(1);	// the first play: every animal, humans from 20 s
		gl.CancelInvoke("RandomCreateZombie");
		HumanManager hm = gl.humanManager;
		TestGame.Wait(19.5f);
		Assert.Empty(Live<Human>());
		TestGame.Wait(1f);
		Human shot = Live<Human>().Single();
		hm.CancelInvoke("RandomCreateHuman");

		// shot: -20 (and the nut's 1)
		BatteryAction.reduceHitRate_Player1 = -100;
		try
		{
			int gold = Gold1;
			Vector3 p = shot.colliderObj.transform.position;
			Tap(p.x, p.y);
			TestGame.Wait(1f);
			Assert.Equal(gold - 21, Gold1);
		}
		finally { BatteryAction.reduceHitRate_Player1 = 0; }

		// bitten: -10 and a zombie in its place
		hm.SpawnHuman();
		Human bitten = hm.humanArrayList.Cast<Human>().Last();
		int g = Gold1;
		bitten.BeingBite();
		TestGame.Wait(5.2f);
		Assert.Equal(g - 10, Gold1);
		Zombie z = Live<Zombie>().Single();
		Assert.Contains(z.zombieType, new[] { ZombieType.Boy, ZombieType.Clerk, ZombieType.Nurse });
		z.DestroyZombie();

		// crossing the line: +50
		hm.SpawnHuman();
		Human walker = hm.humanArrayList.Cast<Human>().Last();
		g = Gold1;
		for (int i = 0; i < 60 && walker != null && hm.humanArrayList.Contains(walker); i++) TestGame.Wait(1f);
		Assert.False(hm.humanArrayList.Contains(walker));
		Assert.Equal(g + 50, Gold1);
	}

	// ---- the rules ----

	[Fact]
	public void HitRateWithCardModifiers()
	{
		QuietFight(2);
		CardManager cards = FightField.Logic.cardManager;
		Assert.Equal(40, cards.beDazzled(cards.setReduceHitRate(cards.doubleHit(40, true), true), true));
		cards.doDoubleHitPlayer1();
		cards.doReduceHitRatePlayer1();
		cards.doBeDazzledPlayer1();
		Assert.Equal(30, cards.beDazzled(cards.setReduceHitRate(cards.doubleHit(40, true), true), true));
		Assert.Equal(40, cards.doubleHit(40, false));	// player 2 untouched

		// a zombie: 100 always hits, 0 never; a parry of 100 stops everything below 100
		FightField.Logic.SpawnZombieAtPos(new Vector3(0, 0, 0), ZombieType.Boy);
		Zombie z = Live<Zombie>().Single();
		Assert.True(z.CanBeHited(100));
		Assert.False(z.CanBeHited(0));
		z.parryChance = 100;
		Assert.False(z.CanBeHited(99));

		// changeover hands player 2's freeze to player 1
		cards.freeze(2);
		cards.changeover(false);
		Assert.True(cards.IsFrozen(true));
		Assert.False(cards.IsFrozen(false));
	}

	[Fact]
	public void PricesByBulletSize()
	{
		TestGame.Fight(1);
		DataManage data = FightField.Battery1.GetComponent<DataManage>();
		int[,] price = { { 1, 2, 3 }, { 4, 6, 6 }, { 6, 8, 9 } };
		AnimalType[] animals = { AnimalType.Squirrel, AnimalType.Monkey, AnimalType.Bear };
		for (int a = 0; a < 3; a++)
			for (int s = 0; s < 3; s++)
				Assert.Equal(price[a, s], data.GetBulletPrice(animals[a], s));

		// a shot is charged by size
		TestGame.Wait(0.5f);
		TestGame.Click("Plus1");
		int g = Gold1;
		Tap(0.5f, 0f);
		Assert.Equal(g - 2, Gold1);
	}

	[Fact]
	public void VersusWallets()
	{
		GameLogic gl = QuietFight(2);
		GoldManage gm = gl.gm;
		Assert.True(gm.reduceGold(6, BatteryAction.BatteryType.Player2));
		Assert.Equal(1000, Gold1);
		Assert.Equal(994, Gold2);
		gl.AddGoldFormCoinPos(gl.player1CoinGoal.position.y, 5);
		gl.AddGoldFormCoinPos(gl.player2CoinGoal.position.y, 15);
		Assert.Equal(1005, Gold1);
		Assert.Equal(1009, Gold2);
		gl.HumanCrossWinLineAndAddCoinToPlayer();
		Assert.Equal(1055, Gold1);
		Assert.Equal(1059, Gold2);
		// each +50 shows at its own player's goal
		Assert.Contains(Live<CoinJump>(), c => Mathf.Abs(c.transform.position.y - gl.player1CoinGoal.position.y) < 0.1f);
		Assert.Contains(Live<CoinJump>(), c => Mathf.Abs(c.transform.position.y - gl.player2CoinGoal.position.y) < 0.1f);
		gl.HumanDead(true);
		Assert.Equal(1045, Gold1);
		Assert.Equal(1049, Gold2);
		gl.HumanDead(false, false);
		Assert.Equal(1045, Gold1);
		Assert.Equal(1029, Gold2);
		TestGame.Wait(30.5f);	// the match wallets are not the saved total
		Assert.Equal(1000, PlayerPrefs.GetInt(PlayerPreKey.GoldSum));

		// the one with more kills wins; the bottom player is player 1
		gl.AnimalKilledZombie(5, ZombieType.Boy, true);
		gl.GetStatisticalInfo();
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("玩家1胜利!", FightUI.WinInfo[0].text);
		Assert.Equal("玩家2: 1029金币", FightUI.WinInfo[2].text);
		Assert.True(FightUI.WinWindow.activeSelf);
		Time.timeScale = 1f;
	}

	[Fact]
	public void BulletRules()
	{
		GameLogic gl = TestGame.Fight(1);	// the first play: every animal
		gl.CancelInvoke("RandomCreateZombie");

		// a nut that hits nothing goes back to its pool at the end of its path
		TestGame.Wait(0.5f);
		Tap(0f, -0.9f);
		NutBullet nut = Live<NutBullet>().Single();
		TestGame.Wait(1.5f);
		Assert.False(nut.gameObject.activeSelf);

		// a banana hit plays the banana effect and sound
		BatteryAction.reduceHitRate_Player1 = -100;
		try
		{
			TestGame.Click("Battery1");	// monkey
			gl.SpawnZombieAtPos(new Vector3(0.4f, 0f, 0f), ZombieType.Boy);
			TestGame.Wait(2.2f);
			Zombie z = Live<Zombie>().Single();
			Vector3 p = z.colliderObj.transform.position;
			Tap(p.x, p.y);
			for (int i = 0; i < 60 && !z.removedFormObserver; i++) TestGame.Wait(0.1f);
			Assert.True(z.removedFormObserver);
			Assert.True(z.effect.bananaAttackPos.GetComponentInChildren<ParticleSystem>().isPlaying);

			// the bear's rocket hits every zombie near the point
			TestGame.Click("Battery1");	// bear
			gl.SpawnZombieAtPos(new Vector3(-0.5f, 0f, 0f), ZombieType.Boy);
			gl.SpawnZombieAtPos(new Vector3(-0.6f, 0f, 0f), ZombieType.Citizen);
			gl.zombieManager.FrozenZombie(5f);	// they stay where they are
			TestGame.Wait(2.2f);
			Zombie[] two = Live<Zombie>().Where(x => !x.removedFormObserver).ToArray();
			Assert.Equal(2, two.Length);
			p = (two[0].colliderObj.transform.position + two[1].colliderObj.transform.position) * 0.5f;
			Tap(p.x, p.y);
			TestGame.Wait(1f);
			Assert.True(two[0].removedFormObserver && two[1].removedFormObserver);
		}
		finally { BatteryAction.reduceHitRate_Player1 = 0; }
	}
}
