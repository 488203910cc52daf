// The "FightScene" scene, battlefield half: the observer (GameLogic and the managers beside it), the
// camera, the background, both players' batteries (BatteryAction, DataManage, the animals and their
// bullets), the single / double control sets (touch field, aim points), the dead zones, the taxi paths,
// the "Zombies" pool with every prefab the scripts spawn from it, the zombie and human prefabs, the
// drop-card and barrier prefabs. Built as the scene would hold it; art and sound are blank placeholders.
//
// Layout (world units, the NGUI camera at the origin with orthographicSize 1: x -1.67..1.67, y -1..1):
// the scripts put player 1 ("batteryBottom", the screen's bottom) at y = +0.8 (ZombieKnife aims at
// y 0.8 for it, a coin goal with y > 0 credits player 1, the bear's rocket falls from y 1) and
// player 2 ("batteryTop") at y = -0.8. Zombies and humans walk between y -0.5 and 0.55
// (SceneManager's bounds) from x = +-1.67 to the dead zones at x = -+2.1 (clear of the spawn points,
// even for the wide taxi).
//
// Needs from FightUI (its static fields, set in its Build): GoldLabel1/2, TimeLabel, PriceLabel1/2,
//   EnergySlider1/2, Buff1/2 (BuffControl), Status1/2 (showStatus), SingleDoubleManager, SingleDoubleBtn,
//   DoubleGoldSprite, ShopWindow, ShopButton, WinWindow, WinInfo, Volume, TestLabel, AddCards; and the
//   WidgetsManager, TutorialManager and UnlockGame it adds to the observer.
// Gives FightUI: the observer (tag "observer"), SingleControl = "Field" (tag "singleClick"),
//   DoubleControl = "DoubleControl" (holds "DoubleField" tagged "doubleTouch", the aim points and
//   player 2's battery), set here in Wire; TutorialManager.dropCardPrefab (set here, the prefab is not
//   in the scene so it cannot be found by type).
using System.Collections.Generic;
using UnityEngine;

public static class FightField
{
	public static GameObject Observer, Field, DoubleControl, Battery1, Battery2, DropCardPrefab;
	public static GameLogic Logic;
	public static SpawnPool Zombies;

	static DataManage data1, data2;
	static BatteryAction battery1, battery2;
	static Camera camera;

	// ---- small builders ----
	static GameObject Make(string name, Transform parent, float x = 0, float y = 0, float z = 0, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		if (!active) go.SetActive(false);
		return go;
	}

	static BoxCollider Box(GameObject go, float w, float h, float d, bool trigger)
	{
		BoxCollider c = go.AddComponent<BoxCollider>();
		c.size = new Vector3(w, h, d);
		c.isTrigger = trigger;
		return c;
	}

	static SphereCollider Ball(GameObject go, float r, bool trigger)
	{
		SphereCollider c = go.AddComponent<SphereCollider>();
		c.radius = r;
		c.isTrigger = trigger;
		return c;
	}

	static ParticleSystem Particle(string name, Transform parent)
	{
		return Make(name, parent).AddComponent<ParticleSystem>();
	}

	static Texture2D Tex(string name)
	{
		Texture2D t = new Texture2D(1, 1);
		t.name = name;
		return t;
	}

	static Material Mat(string name)
	{
		Material m = new Material();
		m.name = name;
		m.mainTexture = Tex(name);
		return m;
	}

	// An Animation holding blank clips of the given names and lengths (seconds); names ending in '~' loop.
	static Animation Anim(GameObject go, params object[] clips)
	{
		Animation a = go.AddComponent<Animation>();
		a.clips = new AnimationClip[clips.Length / 2];
		for (int i = 0; i < clips.Length; i += 2)
		{
			string n = (string)clips[i];
			WrapMode w = WrapMode.Default;
			if (n.EndsWith("~")) { n = n.Substring(0, n.Length - 1); w = WrapMode.Loop; }
			a.clips[i / 2] = new AnimationClip(n, (float)clips[i + 1], w);
		}
		a.clip = a.clips.Length > 0 ? a.clips[0] : null;
		return a;
	}

	static AnimationClip Clip(Animation a, string name)
	{
		foreach (AnimationClip c in a.clips) if (c.name == name) return c;
		return null;
	}

	// Character voices: a SoundManage (its own AudioSource, a blank clip per voice) that the characters
	// below it reach through SoundControl, whose methods their clips call as animation events.
	static void Voices(GameObject go)
	{
		go.AddComponent<AudioSource>();
		SoundManage m = go.AddComponent<SoundManage>();
		foreach (System.Reflection.FieldInfo f in typeof(SoundManage).GetFields())
			if (f.FieldType == typeof(AudioClip)) f.SetValue(m, new AudioClip(f.Name));
	}

	// clip / function pairs: the function is sent a tenth of a second into the clip
	static void Voice(GameObject go, SoundControl.VoiceOfType type, Animation anim, params string[] clipFunction)
	{
		go.AddComponent<SoundControl>().voiceOfType = type;
		for (int i = 0; i < clipFunction.Length; i += 2)
		{
			AnimationClip c = clipFunction[i] != null ? Clip(anim, clipFunction[i]) : null;
			if (c != null) c.AddEvent(new AnimationEvent { time = 0.1f, functionName = clipFunction[i + 1] });
		}
	}

	static SkinnedMeshRenderer Skin(string name, Transform parent, int materials)
	{
		SkinnedMeshRenderer r = Make(name, parent).AddComponent<SkinnedMeshRenderer>();
		Material[] m = new Material[materials];
		for (int i = 0; i < materials; i++) m[i] = Mat(name + i);
		r.sharedMaterials = m;
		return r;
	}

	// ---- shared particle prefabs the zombies' EffectControls clone once each ----
	static ParticleSystem fxBanana, fxMiss, fxIce, fxCityManager, fxSlow, fxChange;

	static ParticleSystem FxPrefab(string name)
	{
		return Engine.Prefab(name).AddComponent<ParticleSystem>();
	}

	public static void Build()
	{
		// ---- camera (NGUI's: orthographic, half height 1) ----
		GameObject cam = Make("Camera", null, 0, 0, -5);
		camera = cam.AddComponent<Camera>();
		camera.orthographicSize = 1f;
		cam.AddComponent<UICamera>().eventReceiverMask = 1 << UIParts.UILayer;

		// ---- background ----
		GameObject bg = Make("Background", null, 0, 0, 3);
		UISlicedSprite bgSprite = UIParts.Sprite(bg, "street");
		GameObject bgBottom = Make("BackgroundBottom", null, 0, 0, 2.9f);
		UISlicedSprite bgBottomSprite = UIParts.Sprite(bgBottom, "streetWidgets");

		// ---- the observer: GameLogic and the managers beside it ----
		Observer = Make("Observer", null);
		Observer.tag = "observer";
		Logic = Observer.AddComponent<GameLogic>();
		Observer.AddComponent<AudioSource>();
		SoundManager sound = Observer.AddComponent<SoundManager>();
		ZombieManager zombieManager = Observer.AddComponent<ZombieManager>();
		RandomZombie randomZombie = Observer.AddComponent<RandomZombie>();
		HumanManager humanManager = Observer.AddComponent<HumanManager>();
		CardManager cardManager = Observer.AddComponent<CardManager>();
		EffectManager effect = Observer.AddComponent<EffectManager>();
		GoldManage gold = Observer.AddComponent<GoldManage>();
		Achievement achievement = Observer.AddComponent<Achievement>();
		SceneManager sceneManager = Observer.AddComponent<SceneManager>();
		Observer.AddComponent<InitPaths>();

		sceneManager.nguiCamera = camera;
		zombieManager.randomZombie = randomZombie;
		gold.setGold = 1000;
		gold.achievement = achievement;
		achievement.gm = gold;
		effect.snowParticle = Particle("Snow", Observer.transform);
		effect.superBear = Particle("SuperBear", Observer.transform);

		Logic.zombieManager = zombieManager;
		Logic.effect = effect;
		Logic.gm = gold;
		Logic.goldManager = gold;
		Logic.humanManager = humanManager;
		Logic.cardManager = cardManager;
		Logic._achievementSystem = achievement;
		Logic.achievement = achievement;
		Logic.sceneManager = sceneManager;
		Logic.backGround = bgSprite;
		Logic.backGroundBottom = bgBottomSprite;
		Logic.player1CoinGoal = Make("Player1CoinGoal", null, -1.4f, 0.93f).transform;
		Logic.player2CoinGoal = Make("Player2CoinGoal", null, -1.4f, -0.93f).transform;

		// ---- prefabs ----
		fxBanana = FxPrefab("bananaAttack");
		fxMiss = FxPrefab("notHit");
		fxIce = FxPrefab("iceBroken");
		fxCityManager = FxPrefab("cityManagerAttack");
		fxSlow = FxPrefab("slowEffect");
		fxChange = FxPrefab("humanChange");
		DropCardPrefab = DropCard();
		cardManager.barrier = BarrierPrefab();

		// ---- the "Zombies" pool and everything spawned from it ----
		GameObject zombiesPool = Make("ZombiesPool", null);
		Zombies = zombiesPool.AddComponent<SpawnPool>();
		Zombies.poolName = "Zombies";
		Voices(zombiesPool);	// the zombies' voices (SoundControl on each model finds it above)
		GameObject knife = KnifePrefab("Knife", true);
		GameObject syringe = KnifePrefab("Syringe", false);
		//                 name           type                      lives parry speed worth
		Zombies.AddPrefab(ZombiePrefab("Boy", ZombieType.Boy, 1, 0, 20, 5, null).transform);
		Zombies.AddPrefab(ZombiePrefab("Citizen", ZombieType.Citizen, 1, 0, 16, 5, null).transform);
		Zombies.AddPrefab(ZombiePrefab("Clerk", ZombieType.Clerk, 1, 10, 16, 10, null, "enhanceSkill", 1.0f).transform);
		GameObject cook = ZombiePrefab("Cook", ZombieType.Cook, 2, 10, 14, 15, knife, "attackSkill", 0.8f);
		GameObject pan = Make("Pan", cook.transform, -0.14f, 0.22f);
		Box(pan, 0.04f, 0.08f, 4f, true);
		pan.AddComponent<PanForCook>();
		Zombies.AddPrefab(cook.transform);
		Zombies.AddPrefab(ZombiePrefab("Geezer", ZombieType.Geezer, 2, 10, 14, 15, null,
			"geezerSkill1", 1.8f, "geezerSkill2", 1.2f, "geezerSkill3", 0.5f).transform);
		GameObject nurse = ZombiePrefab("Nurse", ZombieType.Nurse, 1, 10, 16, 10, syringe, "attackSkill", 0.8f);
		nurse.GetComponent<Zombie>().zombieSyringe = syringe;
		Zombies.AddPrefab(nurse.transform);
		Zombies.AddPrefab(ZombiePrefab("Swimmer", ZombieType.Swimmer, 1, 10, 16, 10, null,
			"swimSkill1", 1.5f, "swimSkill2~", 1.0f, "swimSkill3", 1.0f).transform);
		GameObject cityManager = ZombiePrefab("CityManager", ZombieType.CityManager, 2, 10, 16, 30, null, "cityManagerAttack", 0.8f);
		// the charge's trigger lies on the 0.5-unit ray Perks.OneSuperFight casts at the zombie's own
		// height, so it starts the charge only at what that ray reaches
		GameObject trigger = Make("AttackTrigger", cityManager.transform, -0.25f, 0, 0, false);
		Box(trigger, 0.1f, 0f, 4f, true);
		CityManagerTriggerCube cube = trigger.AddComponent<CityManagerTriggerCube>();
		cube.parent = cityManager;
		cityManager.GetComponent<Zombie>().cityManagerTriggerObj = trigger;
		Zombies.AddPrefab(cityManager.transform);
		Zombies.AddPrefab(TaxiPrefab().transform);

		Zombies.AddPrefab(CoinPrefab().transform);
		Zombies.AddPrefab(CoinNumPrefab().transform);
		Zombies.AddPrefab(GorillaPrefab().transform);
		Zombies.AddPrefab(NutPrefab("superNut").transform);
		Zombies.AddPrefab(EffectPrefab("effects_baozha").transform);
		Zombies.AddPrefab(EffectPrefab("attack_bloodSpark").transform);
		Zombies.AddPrefab(EffectPrefab("effects_zombieDamage").transform);

		// ---- humans ----
		humanManager.humanRoot = Make("Humans", null).transform;
		humanManager.humanBoy = HumanPrefab("HumanBoy", HumanType.Boy);
		humanManager.humanClerk = HumanPrefab("HumanClerk", HumanType.Clerk);
		humanManager.humanNurse = HumanPrefab("HumanNurse", HumanType.Nurse);

		// ---- dead zones at both ends of the street ----
		DeadZone("DeadZoneLeft", -2.1f);
		DeadZone("DeadZoneRight", 2.1f);

		// ---- the taxi's paths (TaxDriverWalk: rightPath1 from the right, leftPath1 from the left) ----
		TaxiPath("TaxiPathRight", "rightPath1", 1);
		TaxiPath("TaxiPathLeft", "leftPath1", -1);

		// ---- bullets and animals, shared by both batteries ----
		GameObject nut = NutPrefab("NutBullet");
		GameObject banana = BananaPrefab("BananaBullet", false);
		GameObject superBanana = BananaPrefab("SuperBananaBullet", true);
		GameObject rocket = RocketPrefab();
		GameObject superNut = Zombies.prefabs["superNut"].gameObject;
		GameObject squirrel = SquirrelPrefab();
		GameObject monkey = MonkeyPrefab();
		GameObject bear = BearPrefab();

		// ---- single control: the touch field player 1 taps to aim and fire ----
		Field = Make("Field", null, 0, 0, 1);
		Field.tag = "singleClick";
		Field.layer = UIParts.UILayer;
		Box(Field, 3.4f, 2f, 0.1f, false);
		FingerGesture finger = Field.AddComponent<FingerGesture>();

		// ---- double control: a field for dropped cards, the two aim points and player 2's battery ----
		DoubleControl = Make("DoubleControl", null);
		GameObject doubleField = Make("DoubleField", DoubleControl.transform, 0, 0, 1);
		doubleField.tag = "doubleTouch";
		doubleField.layer = UIParts.UILayer;
		Box(doubleField, 3.4f, 2f, 0.1f, false);

		Battery1 = BatteryObject("Battery1", null, 0.8f, "batteryBottom", 1, out battery1, out data1);
		Battery2 = BatteryObject("Battery2", DoubleControl.transform, -0.8f, "batteryTop", 2, out battery2, out data2);
		foreach (BatteryAction b in new BatteryAction[] { battery1, battery2 })
		{
			b.ObjNutBullet = nut;
			b.ObjBananaBullet = banana;
			b.superBananaBullet = superBanana;
			b.superNutBullet = superNut;
			b.rocketBullet = rocket;
			b.mGoldManage = gold;
			b.MGameLogic = Logic;
			b.cardManager = cardManager;
		}
		foreach (DataManage d in new DataManage[] { data1, data2 })
		{
			d.SquirrelObj = squirrel;
			d.MonkeyObj = monkey;
			d.BearObj = bear;
		}
		finger.MAction = battery1;

		UICamera uiCamera = cam.GetComponent<UICamera>();
		AimPoint("AimPoint1", 0.3f, "sendPoint1", DragPoint.PointType.Player1, battery1, uiCamera);
		AimPoint("AimPoint2", -0.3f, "sendPoint2", DragPoint.PointType.Player2, battery2, uiCamera);
	}

	// A battery: BatteryAction and DataManage on one object (the animals spawn under it), the gun
	// transform the bullets leave from, the +/- size buttons; a click on it switches the animal.
	static GameObject BatteryObject(string name, Transform parent, float y, string tag, int player,
		out BatteryAction action, out DataManage data)
	{
		GameObject go = Make(name, parent, 0, y, 0);
		go.tag = tag;
		go.layer = UIParts.UILayer;
		Box(go, 0.4f, 0.3f, 0.1f, false);
		go.AddComponent<ChangeAnimal>();
		Voices(go);	// the animals' voices (they spawn under the battery)
		action = go.AddComponent<BatteryAction>();
		data = go.AddComponent<DataManage>();
		GameObject gun = Make("Gun" + player, go.transform);
		action.TranBattery = go.transform;
		action.TransformSendBullet = gun.transform;
		action.MDataManage = data;
		action.SendNutIntervalTime = 0.3f;
		action.TypeBullet = BatteryAction.BulletType.Nut;
		action.MBatteryType = player == 1 ? BatteryAction.BatteryType.Player1 : BatteryAction.BatteryType.Player2;
		data.BatteryObj = go;
		data.MBatteryAction = action;
		data.mAnimalType = AnimalType.Squirrel;
		data.mPoolType = player == 1 ? DataManage.PoolType.Player1 : DataManage.PoolType.Player2;

		GameObject plus = Make("Plus" + player, go.transform, 0.35f, 0);
		plus.layer = UIParts.UILayer;
		Box(plus, 0.12f, 0.12f, 0.1f, false);
		UIParts.Message(plus, go, "AddAnimalIndex");
		GameObject minus = Make("Minus" + player, go.transform, -0.35f, 0);
		minus.layer = UIParts.UILayer;
		Box(minus, 0.12f, 0.12f, 0.1f, false);
		UIParts.Message(minus, go, "ReduceAnimalIndex");
		return go;
	}

	static void AimPoint(string name, float y, string tag, DragPoint.PointType type, BatteryAction battery, UICamera uiCamera)
	{
		// at the depth of a dropped card (dropCard puts it 0.9 nearer the camera): DragPoint.findCard
		// picks a card by its 3-D distance from the aim point, and a drag keeps the aim point's z
		GameObject go = Make(name, DoubleControl.transform, 0, y, -0.9f);
		go.tag = tag;
		go.layer = UIParts.UILayer;
		Ball(go, 0.12f, false);
		DragPoint p = go.AddComponent<DragPoint>();
		p.MPoint = type;
		p.isPlayer1 = type == DragPoint.PointType.Player1;
		p.Battery = battery;
		p.MCamera = uiCamera;
	}

	static void DeadZone(string name, float x)
	{
		GameObject go = Make(name, null, x, 0, 0);
		go.tag = "deadZone";
		Box(go, 0.2f, 3f, 10f, true);
		go.AddComponent<DeadZone>();
	}

	static void TaxiPath(string name, string pathName, float side)
	{
		iTweenPath p = Make(name, null).AddComponent<iTweenPath>();
		p.pathName = pathName;
		p.nodes = new List<Vector3> {
			new Vector3(1.6f * side, 0.1f, 0),
			new Vector3(0.6f * side, -0.1f, 0),
			new Vector3(-0.6f * side, 0.1f, 0),
			new Vector3(-2.6f * side, 0f, 0),
		};
	}

	// ---- zombies ----
	// Root: Zombie, dropCard (and the walk, skill and perk components the scripts add at the first
	// spawn). Model: AniControl and the clips. Model/Body/Collider: the hit box tagged "zombie" three
	// levels below the Zombie, as the bullets, dead zones and barriers look it up. Effects:
	// EffectControls, a direct child (ChangeTaxiSmokeDirection reads its parent's scale).
	static GameObject ZombiePrefab(string name, ZombieType zt, int lives, int parry, float speed, int worth,
		GameObject knife, params object[] extraClips)
	{
		GameObject root = Engine.Prefab(name);
		Zombie z = root.AddComponent<Zombie>();
		z.zombieType = zt;
		z.maxLife = lives;
		z.parryChance = parry;
		z.walkSpeed = speed;
		z.worth = worth;
		z.zombieKnife = knife;
		dropCard drop = root.AddComponent<dropCard>();
		drop.dropCardPrefab = DropCardPrefab;

		GameObject model = Make("Model", root.transform);
		object[] clips = new object[6 + extraClips.Length];
		clips[0] = "move~"; clips[1] = 1.0f;
		clips[2] = "death"; clips[3] = 1.0f;
		clips[4] = "attack"; clips[5] = 0.8f;
		extraClips.CopyTo(clips, 6);
		Animation anim = Anim(model, clips);
		Voice(model, (SoundControl.VoiceOfType)System.Enum.Parse(typeof(SoundControl.VoiceOfType), zt.ToString()),
			anim, "death", "playDie", extraClips.Length > 0 ? (string)extraClips[0] : null, "playDoSkill");
		z.ac = model.AddComponent<AniControl>();
		GameObject body = Make("Body", model.transform);
		GameObject col = Make("Collider", body.transform, 0, 0.17f);
		col.tag = "zombie";
		col.layer = 8;
		Box(col, 0.25f, 0.4f, 4f, true);
		z.colliderObj = col;
		z.mouseTrans = Make("Mouth", root.transform, -0.1f, 0.2f).transform;
		z.shootPos = Make("ShootPos", root.transform, -0.12f, 0.3f).transform;
		z.effect = Effects(root, zt);
		return root;
	}

	static EffectControls Effects(GameObject root, ZombieType zt)
	{
		GameObject go = Make("Effects", root.transform);
		EffectControls e = go.AddComponent<EffectControls>();
		e.frozenEffect = Particle("Frozen", go.transform);
		e.swimmerDust = Particle("SwimmerDust", go.transform);
		e.bananaAttackPos = Make("BananaAttackPos", go.transform, 0, 0.2f).transform;
		e.iceBrokenPos = Make("IceBrokenPos", go.transform, 0, 0.1f).transform;
		e.cityManagerAttackPos = Make("CityManagerAttackPos", go.transform, -0.2f, 0.15f).transform;
		e.slowEffectPos = Make("SlowEffectPos", go.transform, 0, 0.05f).transform;
		e.bananaAttackEffectPrefab = fxBanana;
		e.notHitParticlePrefab = fxMiss;
		e.iceBrokenEffectPrefab = fxIce;
		e.cityManagerAttackEffectPrefab = fxCityManager;
		e.slowEffectPrefab = fxSlow;
		if (zt == ZombieType.human)
		{
			e.changeEffectPos = Make("ChangeEffectPos", go.transform, 0, 0.15f).transform;
			e.changeParticle = fxChange;
		}
		if (zt == ZombieType.TaxiDriver)
		{
			e.taxiDriverSmokeObj1 = Make("Smoke1", go.transform, 0.3f, 0.05f);
			e.taxiDriverSmokeObj2 = Make("Smoke2", go.transform, -0.3f, 0.05f);
		}
		return e;
	}

	// The taxi: TaxiControl on the root (with its own "move" / "end" clips), the parts under
	// Model/Body (bodyRoot) each with their clips, a wider hit box and the trigger that picks up zombies.
	static GameObject TaxiPrefab()
	{
		GameObject root = Engine.Prefab("TaxiDriver");
		Zombie z = root.AddComponent<Zombie>();
		z.zombieType = ZombieType.TaxiDriver;
		z.maxLife = 4;
		z.parryChance = 0;
		z.walkSpeed = 15;
		z.worth = 50;
		root.AddComponent<dropCard>().dropCardPrefab = DropCardPrefab;
		Anim(root, "move~", 1.0f, "end", 1.0f);
		TaxiControl taxi = root.AddComponent<TaxiControl>();
		z.taxiControl = taxi;

		GameObject model = Make("Model", root.transform);
		Anim(model, "move~", 1.0f);
		z.ac = model.AddComponent<AniControl>();
		GameObject body = Make("Body", model.transform);
		Anim(body, "move~", 1.0f, "end", 1.0f);
		GameObject col = Make("Collider", body.transform, 0, 0.12f);
		col.tag = "zombie";
		col.layer = 8;
		Box(col, 0.5f, 0.3f, 4f, true);
		z.colliderObj = col;
		taxi.bodyRoot = body.transform;
		taxi.body = body;
		taxi.head = Make("Head", body.transform, 0.05f, 0.25f);
		Anim(taxi.head, "normal~", 1.0f, "headOff", 1.0f);
		taxi.wheel = Make("Wheel", body.transform, 0.15f, 0f);
		Anim(taxi.wheel, "normal~", 1.0f, "fall", 1.0f);
		taxi.forward = Make("Forward", body.transform, -0.22f, 0.1f);
		Anim(taxi.forward, "normal~", 1.0f, "fall", 1.0f);

		GameObject trigger = Make("TaxiTrigger", root.transform, -0.3f, 0.12f, 0, false);
		Box(trigger, 0.1f, 0.3f, 4f, true);
		trigger.AddComponent<TaxiTrigger>().zombie = z;
		z.taxiTriggerObj = trigger;
		z.mouseTrans = Make("Mouth", root.transform, -0.25f, 0.15f).transform;
		z.shootPos = Make("ShootPos", root.transform, -0.25f, 0.2f).transform;
		z.effect = Effects(root, ZombieType.TaxiDriver);
		return root;
	}

	// The cook's knife and the nurse's syringe: thrown at a battery, shot down by a nut.
	static GameObject KnifePrefab(string name, bool isKnife)
	{
		GameObject go = Engine.Prefab(name);
		go.tag = "zombieKnife";
		Ball(go, 0.05f, true);
		ZombieKnife k = go.AddComponent<ZombieKnife>();
		k.isKnife = isKnife;
		k.br = go.AddComponent<bananaRotate>();
		k.br.speedRotate = 360f;
		return go;
	}

	// ---- humans ----
	// Root: Human, HumanNeck, BiteEffects and the neck box (layer 9, tagged "humanNeck") a zombie's
	// mouth ray finds; Model/Body/Collider: the hit box tagged "human".
	static GameObject HumanPrefab(string name, HumanType type)
	{
		GameObject root = Engine.Prefab(name);
		root.tag = "humanNeck";
		root.layer = 9;
		BoxCollider neck = Box(root, 0.1f, 0.2f, 4f, true);
		neck.center = new Vector3(0, 0.2f, 0);
		Human h = root.AddComponent<Human>();
		h.zombieType = ZombieType.human;
		h.humanType = type;
		h.walkSpeed = 12f;
		h.parryChance = 50;
		root.AddComponent<HumanNeck>();
		BiteEffects bite = root.AddComponent<BiteEffects>();

		GameObject model = Make("Model", root.transform);
		Anim(model, "move~", 1.0f, "bite", 1.0f, "death", 1.0f);
		h.ac = model.AddComponent<AniControl>();
		GameObject body = Make("Body", model.transform);
		GameObject col = Make("Collider", body.transform, 0, 0.17f);
		col.tag = "human";
		col.layer = 8;
		Box(col, 0.2f, 0.35f, 4f, true);
		h.colliderObj = col;
		SkinnedMeshRenderer skin = Skin("Shape", model.transform, 1);
		bite.shape = skin.gameObject;
		bite.skin = skin;
		h.effect = Effects(root, ZombieType.human);
		return root;
	}

	// ---- pool items ----
	static GameObject CoinPrefab()
	{
		GameObject go = Engine.Prefab("coin");
		go.AddComponent<CoinControl>();
		return go;
	}

	static GameObject CoinNumPrefab()
	{
		GameObject go = Engine.Prefab("CoinNum");
		CoinJump j = go.AddComponent<CoinJump>();
		j.sk = Skin("Number", go.transform, 1);
		return go;
	}

	static GameObject GorillaPrefab()
	{
		GameObject go = Engine.Prefab("gorilla");
		Gorilla g = go.AddComponent<Gorilla>();
		Animation a = Anim(go, "fly", 3.0f);
		g.fly = Clip(a, "fly");
		g.gorillaBody = Make("GorillaBody", go.transform, 0, 0.3f).transform;
		return go;
	}

	static GameObject EffectPrefab(string name)
	{
		GameObject go = Engine.Prefab(name);
		go.AddComponent<ParticleSystem>();
		go.AddComponent<SelfDeSpawnParticle>();
		return go;
	}

	// ---- bullets ----
	static GameObject NutPrefab(string name)
	{
		GameObject go = Engine.Prefab(name);
		go.tag = "animalBullet";
		Ball(go, 0.04f, true);
		NutBullet n = go.AddComponent<NutBullet>();
		n.SlicedSprite = Make("Sprite", go.transform);
		UIParts.Sprite(n.SlicedSprite, "nut");
		n.trail = Make("Trail", go.transform).AddComponent<TrailRenderer>();
		return go;
	}

	static GameObject BananaPrefab(string name, bool super)
	{
		GameObject go = Engine.Prefab(name);
		go.tag = "animalBullet";
		Ball(go, 0.06f, true);
		BananaBullet b = go.AddComponent<BananaBullet>();
		b.isSuper = super;
		GameObject sprite = Make("Sprite", go.transform);
		UIParts.Sprite(sprite, super ? "superBanana" : "banana");
		b.BananaRotate = sprite.AddComponent<bananaRotate>();
		b.BananaRotate.speedRotate = 720f;
		return go;
	}

	static GameObject RocketPrefab()
	{
		GameObject go = Engine.Prefab("RocketBullet");
		RocketBullet r = go.AddComponent<RocketBullet>();
		r.fireTailEffect = Particle("FireTail", go.transform);
		r.bombEffect = Particle("Bomb", go.transform);
		return go;
	}

	// ---- animals (spawned by DataManage under the battery) ----
	static T AnimalPrefab<T>(string name, float attack0, float attack1) where T : Animal
	{
		GameObject go = Engine.Prefab(name);
		T a = go.AddComponent<T>();
		Animation anim = Anim(go, "idle~", 1.0f, "attack0", attack0, "attack0b", attack0, "attack1", attack1, "extra", 1.5f);
		Voice(go, (SoundControl.VoiceOfType)System.Enum.Parse(typeof(SoundControl.VoiceOfType), name), anim, "attack0", "playAnimalClip", "attack0b", "playAnimalClip", "attack1", "playAnimalClip");
		AniControlForAnimal acf = go.AddComponent<AniControlForAnimal>();
		acf.idleAni = Clip(anim, "idle");
		acf.attackStage0Ani = Clip(anim, "attack0");
		acf.attackStage0Ani2 = Clip(anim, "attack0b");
		acf.attackStage1Ani = Clip(anim, "attack1");
		acf.extraAni = Clip(anim, "extra");
		a.acf = acf;
		a.skin = Skin("Mesh", go.transform, 2);
		a.head0img = Tex(name + "_head0");
		a.head1img = Tex(name + "_head1");
		a.body0img = Tex(name + "_body0");
		a.body1img = Tex(name + "_body1");
		a.handPos = Make("Hand", go.transform, 0.1f, 0.1f).transform;
		return a;
	}

	static GameObject SquirrelPrefab()
	{
		Squirrel s = AnimalPrefab<Squirrel>("Squirrel", 0.4f, 1.0f);
		s.acf.isSquirrel = true;
		s.attackPar = Particle("AttackPar", s.transform);
		s.superAttackPar = Particle("SuperAttackPar", s.transform);
		s.squirrelSuperEffect = Particle("SuperEffect", s.transform);
		s.superPar1 = Particle("SuperPar1", s.transform);
		s.superPar2 = Particle("SuperPar2", s.transform);
		return s.gameObject;
	}

	static GameObject MonkeyPrefab()
	{
		Monkey m = AnimalPrefab<Monkey>("Monkey", 0.4f, 1.2f);
		m.prepareEffect = Particle("PrepareEffect", m.transform);
		m.monkeyBallEffect = Particle("BallEffect", m.transform);
		m.banana = Make("Banana", m.handPos);
		m.superBanana = Make("SuperBanana", m.handPos, 0, 0, 0, false);
		return m.gameObject;
	}

	static GameObject BearPrefab()
	{
		Bear b = AnimalPrefab<Bear>("Bear", 0.6f, 1.5f);
		b.superPar1 = Particle("SuperPar1", b.transform);
		b.superPar2 = Particle("SuperPar2", b.transform);
		return b.gameObject;
	}

	// ---- cards and barrier ----
	// A dropped card: tagged "dropCard" (DragPoint looks for it), tapped to pick it up, fades after 6 s.
	// Its scale is NGUI's pixel scale (dropCard sets 0.0044), so the box is in pixels.
	static GameObject DropCard()
	{
		GameObject go = Engine.Prefab("DropCard");
		go.tag = "dropCard";
		go.layer = UIParts.UILayer;
		Box(go, 60f, 80f, 10f, false);
		GameObject sprite = Make("Sprite", go.transform);
		UISlicedSprite s = UIParts.Sprite(sprite, "card_0");
		go.AddComponent<pickCard>().SpriteCard = s;
		DestroyCard d = go.AddComponent<DestroyCard>();
		d.Card = s;
		d.a = 1f;
		return go;
	}

	static GameObject BarrierPrefab()
	{
		GameObject go = Engine.Prefab("Barrier");
		Box(go, 0.3f, 0.25f, 4f, true);
		go.AddComponent<MeshRenderer>().sharedMaterials = new Material[] { Mat("barrier") };
		ChangeTextureForMaterial c = go.AddComponent<ChangeTextureForMaterial>();
		c.forMeshRenderer = true;
		c.textures = new Texture2D[] { Tex("barrier0"), Tex("barrier1"), Tex("barrier2") };
		go.AddComponent<Barrier>().changeShape = c;
		return go;
	}

	public static void Wire()
	{
		WidgetsManager widgets = Observer.GetComponent<WidgetsManager>();
		TutorialManager tutorial = Observer.GetComponent<TutorialManager>();

		Logic.singleDoubleManager = FightUI.SingleDoubleManager;
		Logic.singleDoubleBtn = FightUI.SingleDoubleBtn;
		Logic.doubleGoldSprite = FightUI.DoubleGoldSprite;
		Logic.ShopWindow = FightUI.ShopWindow;
		Logic.ShopButton = FightUI.ShopButton;
		Logic.tweenTarget = FightUI.WinWindow;
		Logic.WinInfo = FightUI.WinInfo;
		Logic.addCards = FightUI.AddCards;
		Logic.vc = FightUI.Volume;
		Logic.testLabel = FightUI.TestLabel;
		Logic.unlockGame = Observer.GetComponent<UnlockGame>();
		Observer.GetComponent<SoundManager>().vc = FightUI.Volume;

		GoldManage gold = Observer.GetComponent<GoldManage>();
		gold.goldPlayer1 = FightUI.GoldLabel1;
		gold.goldPlayer2 = FightUI.GoldLabel2;
		CardManager cards = Observer.GetComponent<CardManager>();
		cards.showStatusPlayer1 = FightUI.Status1;
		cards.showStatusPlayer2 = FightUI.Status2;

		battery1.buffControl = FightUI.Buff1;
		battery2.buffControl = FightUI.Buff2;
		data1.TimeLabel = FightUI.TimeLabel;
		data1.GoldPriceLabel = FightUI.PriceLabel1;
		data2.GoldPriceLabel = FightUI.PriceLabel2;
		data1.EnengySlder = FightUI.EnergySlider1;
		data2.EnengySlder = FightUI.EnergySlider2;
		foreach (DataManage d in new DataManage[] { data1, data2 })
		{
			d.widgetsManager = widgets;
			d.tutorialManager = tutorial;
		}

		if (FightUI.SingleDoubleManager != null)
		{
			FightUI.SingleDoubleManager.SingleControl = Field;
			FightUI.SingleDoubleManager.DoubleControl = DoubleControl;
		}
		if (tutorial != null) tutorial.dropCardPrefab = DropCardPrefab;
	}
}
