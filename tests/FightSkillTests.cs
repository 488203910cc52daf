// Fight tests (zombie skills, card drop and pick-up, using a card, the barrier, sounds),
// one test each, played through the example's scenes; then the rules they rest on (card expiry, the slot a
// picked-up card goes to, barrier damage and break, the shout cap).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static TestGame;

public class FightSkillTests : IDisposable
{
	// No script may fail while a test plays (each fight starts from Engine.Reset, which clears the count).
	public void Dispose()
	{
		Time.timeScale = 1f;
		Assert.True(Engine.ErrorCount == 0, "script error: " + Engine.LastError);
	}

	// ---- helpers ----

	// Steps frames until the condition holds (true) or the time is up (false).
	static bool Until(Func<bool> condition, float seconds)
	{
		for (float t = 0; t < seconds; t += Engine.FrameTime)
		{
			if (condition()) return true;
			Engine.Step();
		}
		return condition();
	}

	// A zombie of that type walking towards the middle from |x| on its side, at height y.
	static Zombie Put(ZombieType type, float x, float y)
	{
		FightField.Logic.SpawnZombieAtPos(new Vector3(x, y, 0f), type);
		Zombie z = Live<Zombie>().Last();
		z.transform.position = new Vector3(Mathf.Abs(x) * Facing(z), y, y / 2f);
		return z;
	}

	// A zombie standing still at (x, y).
	static Zombie Target(ZombieType type, float x, float y)
	{
		FightField.Logic.SpawnZombieAtPos(new Vector3(x, y, 0f), type);
		Zombie z = Live<Zombie>().Last();
		z.transform.position = new Vector3(x, y, y / 2f);
		z.PauseWalk();
		return z;
	}

	// +1 when it walks to the left (its forward is -x), -1 when to the right.
	static float Facing(Component c) { return Mathf.Sign(c.transform.localScale.x); }

	static NormalAction Walker(Zombie z) { return z.GetComponent<NormalAction>(); }

	static bool Playing(Zombie z, string clip) { return z.ac.GetComponent<Animation>().IsPlaying(clip); }

	static AudioSource Effects { get { return FightField.Observer.GetComponent<AudioSource>(); } }
	static string Heard(AudioSource s) { return s.LastPlayed != null ? s.LastPlayed.name : null; }
	static ChangeCard Hand(string card) { return TestGame.Get<ChangeCard>(card); }
	static List<GameObject> Drops() { return GameObject.FindGameObjectsWithTag("dropCard").ToList(); }

	// Rows of zombies killed across the field until one drops `sprite`, which is tapped; the rows take turns
	// above and below the middle, so a drop never lies on an earlier one.
	static void KillForCard(string sprite)
	{
		for (int row = 0; row < 20; row++)
		{
			List<Zombie> zs = Enumerable.Range(0, 10).Select(i => Target(ZombieType.Boy, -1.35f + 0.3f * i, row % 2 == 0 ? 0.25f : -0.25f)).ToList();
			TestGame.Wait(2.2f);
			zs.ForEach(Hit);
			if (Until(() => Drops().Any(d => d.GetComponentInChildren<UISlicedSprite>().spriteName == sprite), 3.5f)) break;
		}
		GameObject card = Drops().First(d => d.GetComponentInChildren<UISlicedSprite>().spriteName == sprite);
		UICamera.Click(card);
		Engine.Step();
	}

	// ---- played as a player plays ----

	[Fact]
	public void ZombieSkills()
	{
		// the cook's knife takes 20 gold, the nurse's syringe 20 hit rate for 8 s; the swimmer dives; the
		// clerk dances, then runs at six times its speed
		GameLogic gl = QuietFight(1);
		Put(ZombieType.Cook, 1.4f, 0.45f);
		Put(ZombieType.Nurse, 1.4f, -0.45f);
		Zombie clerk = Put(ZombieType.Clerk, 1.4f, 0.2f);
		Zombie swimmer = Put(ZombieType.Swimmer, 1.4f, -0.2f);
		float clerkSpeed = Walker(clerk).walkSpeed;
		Assert.True(Until(() => Live<ZombieKnife>().Count == 2, 7f));
		Assert.True(Until(() => Live<ZombieKnife>().Count == 0, 2f));
		Assert.Equal(980, Gold1);
		Assert.Equal(80, gl.cardManager.setReduceHitRate(100, true));
		Assert.True(FightUI.Buff1.camouflage.activeSelf);	// the icon a lowered hit rate shows
		Assert.True(Until(() => swimmer.inSuperMode && Playing(swimmer, "swimSkill2"), 12f));
		Assert.True(swimmer.effect.swimmerDust.isPlaying);
		Assert.True(Until(() => Walker(clerk).walkSpeed == clerkSpeed * 6, 16f));
		Assert.True(Until(() => gl.cardManager.setReduceHitRate(100, true) == 100, 10f));
		Assert.False(FightUI.Buff1.camouflage.activeSelf);

		// a hit sends the geezer into a rampage, then it punches the zombie in front of it; the city
		// manager walks past a zombie its ray passes under and charges the zombie it runs into
		gl = QuietFight(1);
		Zombie geezer = Put(ZombieType.Geezer, 0.9f, 0.4f);
		float geezerSpeed = Walker(geezer).walkSpeed;
		Zombie charged = Target(ZombieType.Citizen, 0.3f, -0.4f);
		TestGame.Wait(2.2f);
		Hit(geezer);
		Assert.True(Playing(geezer, "geezerSkill1"));
		Assert.Equal(geezerSpeed * 3, Walker(geezer).walkSpeed);
		Zombie punched = Target(ZombieType.Boy, geezer.transform.position.x - 0.3f * Facing(geezer), 0.4f);
		Zombie cityManager = Put(ZombieType.CityManager, 1.6f, -0.4f);
		Assert.True(Until(() => cityManager.cityManagerTriggerObj.activeSelf, 1.1f));
		Target(ZombieType.Boy, 0.3f + 0.3f * Facing(cityManager), -0.25f);	// its hit box starts above the ray
		cityManager.transform.position = new Vector3(0.3f + 0.6f * Facing(cityManager), -0.4f, -0.2f);
		Assert.False(Until(() => Playing(cityManager, "cityManagerAttack"), 0.3f));
		Assert.True(Until(() => charged.removedFormObserver, 2f));
		Assert.True(Playing(cityManager, "cityManagerAttack"));
		Assert.True(Until(() => punched.removedFormObserver, 3.5f));
		Assert.True(Playing(punched, "death"));
		Assert.Equal(1000, Gold1);	// a zombie killed by a zombie brings no coin

		// frozen by the ice card in its wind-up, the geezer does not punch
		gl = QuietFight(1);
		geezer = Put(ZombieType.Geezer, 0.9f, 0.4f);
		TestGame.Wait(2.2f);
		Hit(geezer);
		punched = Target(ZombieType.Boy, geezer.transform.position.x - 0.3f * Facing(geezer), 0.4f);
		Assert.True(Until(() => Playing(geezer, "geezerSkill2"), 3f));
		PickCard("card_3");
		UseCard("Card0");
		TestGame.Wait(2f);
		Assert.False(punched.removedFormObserver);

		// the taxi follows its path, picks up the zombie waiting on it and loses a part when hit
		gl = QuietFight(1);
		Zombie rider = Target(ZombieType.Boy, 0f, 0f);	// both paths cross the middle
		TestGame.Wait(2.2f);
		gl.SpawnZombieAtPos(Vector3.zero, ZombieType.TaxiDriver);
		Zombie taxi = Live<Zombie>().Last();
		Vector3[] path = iTweenPath.GetPath(Facing(taxi) > 0 ? "rightPath1" : "leftPath1");
		Assert.True(Until(() => (taxi.transform.position - path[1]).magnitude < 0.05f, 8f));
		Assert.True(Until(() => !rider.gameObject.activeSelf, 8f));
		Assert.Equal(1, taxi.perk.passengerCount);
		Hit(taxi);
		Assert.Null(taxi.taxiControl.forward.transform.parent);
		Assert.True(taxi.taxiControl.forward.animation.IsPlaying("fall"));
		Assert.Equal("taxi_hitted", Heard(Effects));
	}

	[Fact]
	public void CardDropAndPickUp()
	{
		QuietFight(1);
		CardDataManager.UnlockCard("card_2");	// a card just bought is the next to drop
		Zombie z = Put(ZombieType.Boy, 0.6f, 0f);
		TestGame.Wait(2.2f);
		Hit(z);
		Assert.True(Until(() => Drops().Count == 1, 3.5f));	// when the corpse leaves
		GameObject card = Drops()[0];
		Assert.Equal("card_2", card.GetComponentInChildren<UISlicedSprite>().spriteName);
		Assert.Equal("getCard", Heard(Effects));
		UICamera.Click(card);
		Engine.Step();
		Assert.Empty(Drops());
		Assert.True(Hand("Card0").Card.enabled);
		Assert.Equal("card_2", Hand("Card0").Card.spriteName);

		// a card left lying fades after 6 s and is gone 2 s later
		CardDataManager.UnlockCard("card_5");
		z = Put(ZombieType.Boy, 0.6f, 0f);
		TestGame.Wait(2.2f);
		Hit(z);
		Assert.True(Until(() => Drops().Count == 1, 3.5f));
		UISlicedSprite sprite = Drops()[0].GetComponentInChildren<UISlicedSprite>();
		TestGame.Wait(5.9f);
		Assert.Equal(1f, sprite.alpha);
		TestGame.Wait(1f);
		Assert.True(sprite.alpha < 1f);
		Assert.True(Until(() => Drops().Count == 0, 2f));
		Assert.Equal("card_2", Hand("Card0").Card.spriteName);
	}

	[Theory]
	[InlineData("card_0")] [InlineData("card_1")] [InlineData("card_2")] [InlineData("card_3")]
	[InlineData("card_4")] [InlineData("card_5")] [InlineData("card_6")] [InlineData("card_7")]
	[InlineData("card_8")] [InlineData("fight_0")] [InlineData("fight_1")] [InlineData("fight_2")]
	[InlineData("fight_3")] [InlineData("fight_4")] [InlineData("fight_5")] [InlineData("fight_6")]
	[InlineData("fight_7")]
	public void EachCardTakesEffect(string card)
	{
		bool versus = card.StartsWith("fight");
		GameLogic gl = QuietFight(versus ? 2 : 1);
		CardManager cards = gl.cardManager;
		BuffControl buff1 = FightUI.Buff1, buff2 = FightUI.Buff2;
		Zombie z = Put(ZombieType.Boy, 1.2f, -0.3f);
		TestGame.Wait(2.2f);
		if (versus) KillForCard(card);	// a killed zombie drops it in versus
		else PickCard(card);
		if (card == "card_0") gl.humanManager.gameObject.SendMessage("RandomCreateHuman");
		if (card == "fight_1" || card == "fight_2") cards.doVertigoPlayer1();	// player 1 carries a debuff
		Assert.Equal(card, Hand("Card0").Card.spriteName);
		UseCard("Card0", versus ? "DoubleField" : "Field", 0.3f, 0f);
		Assert.False(Hand("Card0").Card.enabled);	// spent
		float x = z.transform.position.x;
		switch (card)
		{
		case "card_0":	// rescue: a gorilla carries every human off, +50 each
			Assert.Single(Live<Gorilla>());
			TestGame.Wait(14f);	// the flight, then the human's body stays 3 s
			Assert.Empty(Live<Human>());
			Assert.Equal(1050, Gold1);
			break;
		case "card_1":	// more humans: one a second for 5 s
			Assert.True(Until(() => Live<Human>().Count == 5, 5f));
			break;
		case "card_2":	// slow: half speed
			Assert.Equal(0.4f * 0.5f, Walker(z).walkSpeed, 3);
			break;
		case "card_3":	// freeze: every zombie stands still for 8 s
			Assert.True(z.inFrozen);
			Assert.Equal("iceStorm", Heard(Effects));
			TestGame.Wait(7.5f);
			Assert.Equal(x, z.transform.position.x);
			break;
		case "card_4":	// roadblock where the card was let go
			Assert.Equal(0.3f, Live<Barrier>().Single().transform.position.x, 3);
			break;
		case "card_5":	// zombie wave: three a second for 10 s
			Assert.True(Until(() => Live<Zombie>().Count == 4, 0.2f));
			Assert.Equal("zombie_laugh", Heard(Effects));
			break;
		case "card_6":	// double reward
			Assert.True(buff1.doubleReward.activeSelf);
			Hit(z);
			TestGame.Wait(5f);
			Assert.Equal(1000 + 2 * z.worth, Gold1);
			break;
		case "card_7":	// at one fling: shots are free
			Assert.True(buff1.atOneFling.activeSelf);
			Tap(0.5f, 0f);
			Assert.Single(Live<NutBullet>());
			Assert.Equal(1000, Gold1);
			break;
		case "card_8":	// double hit rate
			Assert.True(buff1.doubleHit.activeSelf);
			Assert.Equal(80, cards.doubleHit(40, true));
			break;
		case "fight_0":	// unbearable weight: the other player's shots cost double
			Assert.True(buff2.unbearableWeight.activeSelf);
			Aim("AimPoint2", 0.5f, -0.2f);
			Assert.Equal(998, Gold2);
			break;
		case "fight_1":	// break-through: the user's debuffs are gone
			Assert.False(buff1.vertigo.activeSelf);
			Assert.True(buff1.breakObj.isPlaying);
			break;
		case "fight_2":	// changeover: the user's debuffs pass to the other player
			Assert.False(buff1.vertigo.activeSelf);
			Assert.True(buff2.vertigo.activeSelf);
			Assert.True(buff1.shift.isPlaying);
			break;
		case "fight_3":	// freeze: the other player cannot fire for 5 s
			Assert.True(buff2.frozenPar.isPlaying);
			Aim("AimPoint2", 0.5f, -0.2f);
			Assert.Equal(1000, Gold2);
			TestGame.Wait(5f);
			Assert.True(buff2.endFrozenPar.isPlaying);
			Aim("AimPoint2", 0.5f, -0.2f);
			Assert.Equal(999, Gold2);
			break;
		case "fight_4":	// bullet time: the other player's nuts fly at ten times the speed
			Assert.True(buff2.bulletTime.activeSelf);
			Assert.Equal(72f, cards.bulletTime(7.2f, false), 3);
			break;
		case "fight_5":	// camouflage: the other player cannot fire
			Assert.True(buff2.camouflage.activeSelf);
			Aim("AimPoint2", 0.5f, -0.2f);
			Assert.Equal(1000, Gold2);
			break;
		case "fight_6":	// vertigo: the other player's aim is mirrored
			Assert.True(buff2.vertigo.activeSelf);
			Aim("AimPoint2", 0.5f, -0.2f);
			Assert.True(FightField.Battery2.transform.Find("Gun2").TransformDirection(new Vector3(0, -1, 0)).x < 0f);
			break;
		case "fight_7":	// be-dazzled: the other player's hit rate is halved
			Assert.True(buff2.beDazzled.activeSelf);
			Assert.Equal(50, cards.beDazzled(100, false));
			break;
		}
	}

	[Fact]
	public void BarrierHoldsZombies()
	{
		GameLogic gl = QuietFight(1);
		gl.cardManager.roadblock(Vector3.zero);	// as the roadblock card puts it
		Barrier barrier = Live<Barrier>().Single();
		Renderer look = barrier.GetComponent<MeshRenderer>();

		// a zombie stops at it and bites it down
		Zombie biter = Put(ZombieType.Boy, 0.8f, 0f);
		Assert.True(Until(() => biter.bitingBarrier, 12f));
		float x = biter.transform.position.x;
		TestGame.Wait(3f);
		Assert.Equal(x, biter.transform.position.x);
		Assert.True(Playing(biter, "attack"));
		Assert.True(barrier.lifePoint < 100);

		// a human walking into it from the other side turns back
		gl.humanManager.gameObject.SendMessage("RandomCreateHuman");
		Human human = Live<Human>().Single();
		float facing = Facing(human);
		human.transform.position = new Vector3(-0.5f * Facing(biter), 0f, 0f);
		if (facing != -Facing(biter)) human.RevertWalkDirection();	// it walks towards the barrier
		Assert.True(Until(() => Facing(human) == Facing(biter), 8f));

		// a taxi smashes it at once
		gl.SpawnZombieAtPos(Vector3.zero, ZombieType.TaxiDriver);
		Assert.True(Until(() => look.material.mainTexture.name == "barrier2", 10f));
		Assert.Null(barrier.GetComponent<BoxCollider>());
	}

	[Fact]
	public void Sounds()
	{
		// the saved effect volume is the sound manager's from the start
		QuietFight(1, 0, 0.4f);
		Assert.Equal(0.4f, Effects.volume);

		// events play their effect through it; the animal and the zombies have their own voices
		Zombie z = Put(ZombieType.Boy, 0.6f, 0f);
		TestGame.Wait(0.5f);	// the first nut waits out the shot interval
		Tap(0.5f, 0f);
		Assert.Equal("nut_attack", Heard(Effects));
		Assert.True(Until(() => Heard(FightField.Battery1.GetComponent<AudioSource>()) == "SquirrelClip", 1f));
		TestGame.Wait(2.2f);
		Hit(z);
		TestGame.Wait(0.5f);
		Assert.Equal("coin_appear", Heard(Effects));
		Assert.Equal("dieBoyClip", Heard(TestGame.Get<AudioSource>("ZombiesPool")));

		// the effect slider of the pause panel sets the volume
		TestGame.Click("PauseBtn");
		GameObject slider = TestGame.Find("EffectSlider");
		Vector3 p = slider.transform.position + new Vector3(0.2f * 0.4f, 0f, 0f);	// 0.7 along the track
		UICamera.Press(slider, p);
		UICamera.Release(slider, p);
		Assert.Equal(0.7f, Effects.volume, 3);
		TestGame.Click("ResumeBtn");
	}

	// ---- the rules ----

	[Fact]
	public void Rules_CardExpiry()
	{
		// each card runs for its time (polled once a second), then its icon goes and its effect ends
		// for each player on its own
		GameLogic gl = QuietFight(2);
		CardManager c = gl.cardManager;
		c.doAtOneFlingPlayer1();
		c.doBulletTimePlayer1();
		c.doCamouflagePlayer1();
		c.doBeDazzledPlayer1();
		c.doVertigoPlayer1();
		c.doDoubleHitPlayer1();
		c.doDoubleRewardPlayer1();
		c.doUnbearableWeightPlayer1();
		c.freeze(1);
		c.doAtOneFlingPlayer2();
		c.doBulletTimePlayer2();
		c.doCamouflagePlayer2();
		c.doBeDazzledPlayer2();
		c.doVertigoPlayer2();
		c.doDoubleHitPlayer2();
		c.doDoubleRewardPlayer2();
		c.doUnbearableWeightPlayer2();
		var icons = new[] { FightUI.Buff1, FightUI.Buff2 }.SelectMany(b => new[] {
			Tuple.Create(b.atOneFling, 5), Tuple.Create(b.bulletTime, 8), Tuple.Create(b.camouflage, 8),
			Tuple.Create(b.beDazzled, 8), Tuple.Create(b.vertigo, 8), Tuple.Create(b.doubleHit, 10),
			Tuple.Create(b.doubleReward, 10), Tuple.Create(b.unbearableWeight, 10) }).ToList();
		float t0 = Time.time;
		foreach (int s in new[] { 5, 8, 10 })
		{
			Engine.Run(t0 + s - 0.1f - Time.time);
			Assert.All(icons.Where(i => i.Item2 >= s), i => Assert.True(i.Item1.activeSelf, i.Item1.name));
			Engine.Run(t0 + s + 1.1f - Time.time);
			Assert.All(icons.Where(i => i.Item2 <= s), i => Assert.False(i.Item1.activeSelf, i.Item1.name));
			if (s == 5) Assert.False(c.IsFrozen(true));	// the freeze lasts 5 s
		}
		Assert.Equal(4, c.atOneFling(4, true));
		Assert.Equal(4, c.unbearableWeight(4, true));
		Assert.Equal(40, c.doubleHit(40, true));
		Assert.Equal(40, c.beDazzled(40, true));
		Assert.Equal(5, c.doubleReward(5, true));
		Assert.False(c.camouflage(true));
	}

	[Fact]
	public void Rules_PickUpSlotChoice()
	{
		// a picked-up card goes to player 1's first free slot; with none free it replaces the card held
		// longest, skipping one being dragged
		QuietFight(1, 2);	// slots Card0..Card2
		PickCard("card_1");
		PickCard("card_2");
		Assert.Equal("card_1", Hand("Card0").Card.spriteName);
		Assert.Equal("card_2", Hand("Card1").Card.spriteName);
		Assert.False(Hand("Card2").Card.enabled);
		UseCard("Card0", "Field", 0f, 0.4f);
		PickCard("card_3");
		Assert.Equal("card_3", Hand("Card0").Card.spriteName);
		PickCard("card_6");
		Assert.Equal("card_6", Hand("Card2").Card.spriteName);
		PickCard("card_7");
		Assert.Equal("card_7", Hand("Card1").Card.spriteName);	// card_2 was the oldest
		GameObject held = TestGame.Find("Card0");
		UICamera.Press(held, held.transform.position);
		UICamera.Drag(held, held.transform.position + new Vector3(0f, -0.3f, 0f));
		PickCard("card_8");
		Assert.Equal("card_8", Hand("Card2").Card.spriteName);	// Card0 (older) is in the hand being dragged
		Assert.Equal("card_3", Hand("Card0").Card.spriteName);
	}

	[Fact]
	public void Rules_BarrierDamageAndBreak()
	{
		// each biting zombie takes a point a second; below half the texture changes; at 0 it breaks,
		// frees the zombies and is gone 2 s later
		GameLogic gl = QuietFight(1);
		gl.cardManager.roadblock(new Vector3(0f, 0.3f, 0f));
		Barrier barrier = Live<Barrier>().Single();
		Renderer look = barrier.GetComponent<MeshRenderer>();
		Zombie a = Put(ZombieType.Boy, 0.6f, 0.3f);
		Zombie b = Put(ZombieType.Citizen, 0.6f, 0.3f);
		if (Facing(a) == Facing(b))
			b.transform.position = new Vector3(0.45f * Facing(b), 0.3f, 0.15f);
		Assert.True(Until(() => a.bitingBarrier && b.bitingBarrier, 10f));
		int life = barrier.lifePoint;
		Assert.True(Until(() => barrier.lifePoint != life, 1.1f));	// just past a bite
		life = barrier.lifePoint;
		TestGame.Wait(4.5f);
		Assert.Equal(life - 8, barrier.lifePoint);
		Assert.Equal("barrier", look.material.mainTexture.name);
		Assert.True(Until(() => barrier.lifePoint < 50, 25f));
		Assert.Equal("barrier1", look.material.mainTexture.name);
		Assert.True(Until(() => barrier.lifePoint <= 0, 26f));
		Assert.Equal("barrier2", look.material.mainTexture.name);
		Assert.False(a.bitingBarrier || b.bitingBarrier);
		float xa = a.transform.position.x;
		TestGame.Wait(2.1f);
		Assert.NotEqual(xa, a.transform.position.x);
		Assert.True(barrier == null);
	}

	[Fact]
	public void Rules_ShoutCap()
	{
		// eleven shouts are heard at once; the count falls by one a second, so later shouts are heard again
		QuietFight(1);
		System.Reflection.FieldInfo count = typeof(SoundManager).GetField("zombieShoutCount", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
		SoundManager sound = FightField.Observer.GetComponent<SoundManager>();
		for (int i = 0; i < 15; i++) Put(ZombieType.Boy, 1.5f, -0.45f + i * 0.06f);
		Assert.True(Until(() => (int)count.GetValue(sound) > 0, 1.5f));	// they shout together
		Assert.Equal(11, (int)count.GetValue(sound));
		TestGame.Wait(11f);
		Assert.Equal(0, (int)count.GetValue(sound));
		for (int i = 0; i < 3; i++) Put(ZombieType.Citizen, 1.5f, i * 0.1f);
		Assert.True(Until(() => (int)count.GetValue(sound) > 0, 1.5f));
		Assert.Equal(3, (int)count.GetValue(sound));
		Assert.Equal("shout0", Heard(Effects));
	}
}
