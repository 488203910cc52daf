// The "FightScene" scene, interface half: shop, card slots and hand cards, unlock window and billing
// (Charge), tutorial panels, tip / achievement / win windows, clock and gold labels, pause / back /
// single-double buttons, buff icons. Built as the scene would hold it; art and sound are blank.
//
// Needs from FightField: the object tagged "observer" (found in Build, to add the components below)
//   with GameLogic, GoldManage, Achievement, SoundManager, CardManager, ZombieManager, HumanManager
//   (taken from it in Wire), Battery1 / Battery2 (their DataManage receives the energy bars).
//   FightField's Wire sets SingleDoubleManage.SingleControl / DoubleControl and
//   TutorialManager.dropCardPrefab.
// Layout: as FightField's, player 1 along the top edge (y > 0), player 2 along the bottom (y < 0).
// Gives FightField (static fields below, also named): GoldLabel1/2, TimeLabel, PriceLabel1/2, Buff1/2
//   (BuffControl), Status1/2 (showStatus), SingleDoubleManager, SingleDoubleBtn, DoubleGoldSprite (Gold2),
//   ShopWindow (Shop), ShopButton, WinWindow (tweenTarget), WinInfo0..2, Volume (VolumeControl), TestLabel,
//   AddCards (Cards), EnergySlider1/2.
// Components this half adds to the observer object (FightField's): WidgetsManager, ShopItemDataManager,
//   UnlockGame, TutorialManager, SystemTime, GameTime -- they must sit beside GameLogic because they
//   call GetComponent<GameLogic / WidgetsManager / TutorialManager>() on it.
using System.Collections.Generic;
using UnityEngine;
using static UIParts;

public static class FightUI
{
	public static UILabel GoldLabel1, GoldLabel2, TimeLabel, PriceLabel1, PriceLabel2, TestLabel;
	public static UILabel[] WinInfo;
	public static BuffControl Buff1, Buff2;
	public static showStatus Status1, Status2;
	public static SingleDoubleManage SingleDoubleManager;
	public static GameObject SingleDoubleBtn, DoubleGoldSprite, ShopButton, WinWindow;
	public static Transform ShopWindow;
	public static VolumeControl Volume;
	public static AddCards AddCards;
	public static UISlider EnergySlider1, EnergySlider2;

	static GameObject observer;
	static WidgetsManager widgets;
	static UnlockGame unlockGame;
	static TutorialManager tutorial;
	static ShopItemDataManager shopData;
	static GameTime gameTime;
	static Charge charge;
	static WindowManage windowManage;
	static BuyButton buyButton;
	static GameObject buyWindow, unlockWindow, tipWindow;
	static UILabel buyPriceLabel, unlockLabel, tipLabel;
	static GameObject shopCardPrefab;
	static GameObject p2Hand, gold2, price2, clock;
	static List<UseCard> useCards = new List<UseCard>();
	static List<ChargeforCardLocation> slots = new List<ChargeforCardLocation>();

	// ---- small builders ----
	static GameObject Button(string name, Transform parent, float x, float y, string sprite)
	{
		GameObject go = Make(name, parent, x, y);
		Sprite(go, sprite);
		Box(go, 0.2f, 0.12f, 0.01f);
		return go;
	}

	static UISlider Slider(string name, Transform parent, float x, float y, GameObject receiver, string functionName, bool touch = true)
	{
		GameObject go = Make(name, parent, x, y);
		if (touch) Box(go, 0.4f, 0.08f, 0.01f);
		UISlider s = go.AddComponent<UISlider>();
		s.eventReceiver = receiver;
		s.functionName = functionName;
		return s;
	}

	// A window that stops play: in front of the rest of the interface, it covers the screen behind its own
	// buttons with a collider, so a touch behind them reaches the window and does nothing.
	static void Cover(GameObject window)
	{
		window.transform.localPosition = new Vector3(0, 0, -0.2f);
		Box(window, 3.4f, 2f, 0.01f).center = new Vector3(0, 0, 0.02f);
	}

	public static void Build()
	{
		useCards.Clear();
		slots.Clear();
		observer = GameObject.FindGameObjectWithTag("observer");

		Transform ui = Make("UI", null).transform;
		ui.position = new Vector3(0, 0, -1f);

		// ---- managers beside GameLogic on the observer (see the note at the top) ----
		widgets = observer.AddComponent<WidgetsManager>();
		shopData = observer.AddComponent<ShopItemDataManager>();
		tutorial = observer.AddComponent<TutorialManager>();
		unlockGame = observer.AddComponent<UnlockGame>();
		observer.AddComponent<SystemTime>();
		gameTime = observer.AddComponent<GameTime>();
		gameTime.giveGold1 = 100;
		gameTime.giveGold2 = 200;
		gameTime.giveGold3 = 500;
		gameTime.giveGold4 = 1000;
		gameTime.giveGold5 = 2000;
		gameTime.giveGold6 = 5000;

		// ---- billing: the phone's activity answers by sending SucceedInCharge to this object ----
		GameObject chargeObj = Make("Charge", null);
		charge = chargeObj.AddComponent<Charge>();
		shopData.chargeObj = chargeObj;

		// ---- tip / achievement window ----
		tipWindow = Make("TipWindow", ui, 0, 0.55f, false);
		Sprite(tipWindow, "tipBg");
		tipLabel = Label("TipLabel", tipWindow.transform, "");
		widgets.achieveWindow = tipWindow;
		widgets.achieveText = tipLabel;

		// ---- gold, price and clock labels ----
		GameObject gold1 = Make("Gold1", ui, -1.4f, 0.93f);
		Sprite(gold1, "gold");
		GoldLabel1 = Label("GoldLabel1", gold1.transform, "0");
		gold2 = Make("Gold2", ui, -1.4f, -0.93f);
		Sprite(gold2, "gold");
		GoldLabel2 = Label("GoldLabel2", gold2.transform, "0");
		DoubleGoldSprite = gold2;

		GameObject price1 = Make("Price1", ui, -1.0f, 0.93f);
		Sprite(price1, "goldPrice");
		PriceLabel1 = Label("PriceLabel1", price1.transform, "1");
		price2 = Make("Price2", ui, -1.0f, -0.93f);
		Sprite(price2, "goldPrice");
		PriceLabel2 = Label("PriceLabel2", price2.transform, "1");

		clock = Make("Clock", ui, -0.6f, 0.93f);
		Sprite(clock, "clock");
		TimeLabel = Label("TimeLabel", clock.transform, "00:00");

		// energy bars: shown only, filled by the shots (no collider); the receiver is set in Wire
		EnergySlider1 = Slider("EnergySlider1", ui, -0.8f, 0.75f, null, "EngerChagneEvent", false);
		EnergySlider2 = Slider("EnergySlider2", ui, -0.8f, -0.75f, null, "EngerChagneEvent", false);

		TestLabel = Label("TestLabel", ui, "", -1.2f, 0.7f);

		// ---- buff icons of each player (showStatus -> BuffControl) ----
		Status1 = BuffBar("Status1", ui, 0.6f, 0.75f, out Buff1);
		Status2 = BuffBar("Status2", ui, 0.6f, -0.75f, out Buff2);

		// ---- card slots and hand cards ----
		// each hand: the slot buttons (locked until bought) and, over them, the hand cards in a table that
		// puts a card back in its cell after a drag (DragDrop_ItemCard sets repositionNow)
		Transform p1Hand = Make("Player1Hand", ui, 0.2f, 0.93f).transform;
		p2Hand = Make("Player2Hand", ui, 0.2f, -0.93f);
		Transform p1Slots = Make("Player1Slots", p1Hand).transform;
		Transform p2Slots = Make("Player2Slots", p2Hand.transform).transform;
		UITable p1Cards = HandTable("Player1Cards", p1Hand);
		UITable p2Cards = HandTable("Player2Cards", p2Hand.transform);
		GameObject dragRoot = Make("DragRoot", ui);
		DragDrop_Root root = dragRoot.AddComponent<DragDrop_Root>();
		for (int i = 0; i < 6; i++)
		{
			CardSlot("", p1Slots, p1Cards.transform, i, "player1Card", UseCard.PlayerType.pleyer1, root);
			CardSlot("P2", p2Slots, p2Cards.transform, i, "player2Card", UseCard.PlayerType.player2, root);
		}

		// ---- tutorial panels (steps 0..4) ----
		string[] tutorialText = {
			"点击小动物，切换小动物",
			"点击 + / - ，改变子弹大小",
			"把卡片拖到战场上使用",
			"使用紧急救援卡，救出所有市民",
			"点击商店，购买小动物和卡片",
		};
		tutorial.tutorialObjs = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			GameObject t = Make("Tutorial" + i, ui, 0, 0.3f, false);
			Sprite(t, "tutorial" + i);
			Label("TutorialLabel" + i, t.transform, tutorialText[i]);
			tutorial.tutorialObjs[i] = t;
		}
		tutorial.widgetsManager = widgets;

		// ---- shop ----
		ShopButton = Button("ShopButton", ui, 1.55f, 0.5f, "shop");
		ShopButton.AddComponent<ClickedShopBtn>().tutorialManager = tutorial;
		GameObject shop = Make("Shop", ui, 0, 0, false);
		Cover(shop);
		Sprite(shop, "shopBg");
		ShopWindow = shop.transform;
		ShopButton.AddComponent<ShopWindowManage>().WindowObject = shop;

		windowManage = shop.AddComponent<WindowManage>();
		GameObject animalTab = Button("AnimalTab", shop.transform, -0.6f, 0.7f, "tab");
		GameObject cardTab = Button("CardTab", shop.transform, 0f, 0.7f, "tab");
		GameObject goldTab = Button("GoldTab", shop.transform, 0.6f, 0.7f, "tab");
		Message(animalTab, shop, "ClickAnimalButton");
		Message(cardTab, shop, "ClickCardButton");
		Message(goldTab, shop, "ClickGoldlButton");
		windowManage.animalButton = animalTab.GetComponent<UISlicedSprite>();
		windowManage.cardButton = cardTab.GetComponent<UISlicedSprite>();
		windowManage.goldlButton = goldTab.GetComponent<UISlicedSprite>();

		GameObject closeShop = Button("CloseShop", shop.transform, 1.3f, 0.7f, "close");
		closeShop.AddComponent<CloseShopBtnClicked>();
		closeShop.AddComponent<ShopWindowManage>().WindowObject = shop;

		// the price prompt shared by card, animal and coin items
		buyWindow = Make("BuyWindow", shop.transform, 0, 0, false);
		buyWindow.transform.localPosition = new Vector3(0, 0, -0.05f);	// over the shop's items
		Sprite(buyWindow, "buyBg");
		buyPriceLabel = Label("BuyPrice", buyWindow.transform, "", 0, 0.1f);
		GameObject buy = Button("Buy", buyWindow.transform, -0.2f, -0.15f, "buy");
		buyButton = buy.AddComponent<BuyButton>();
		GameObject closeBuy = Button("CloseBuy", buyWindow.transform, 0.2f, -0.15f, "close");
		closeBuy.AddComponent<CloseButtonForShop>().unlockObj = buyWindow;

		// card window: AddCards fills it from the card prefab at the round's set-up
		GameObject cards = Make("Cards", shop.transform, 0, 0);
		UITable table = cards.AddComponent<UITable>();
		table.maxPerLine = 6;
		table.cellWidth = 0.4f;
		table.cellHeight = 0.5f;
		AddCards = cards.AddComponent<AddCards>();
		AddCards.Table = table;
		AddCards.length = 9;
		AddCards.ZenDuelLength = 8;
		AddCards.windowManager = windowManage;
		AddCards.cardPrefab = ShopCardPrefab();
		windowManage.cardWindow = cards;

		// animal window: six animal cards, id = base + size (squirrel 0, monkey 2, bear 4)
		GameObject animals = Make("Animals", shop.transform, 0, 0);
		int[] animalPrice = { 0, 500, 1000, 2000, 3000, 5000 };
		string[] animalSprite = { "squirrel_0", "squirrel_1", "monkey_0", "monkey_1", "bear_0", "bear_1" };
		for (int i = 0; i < 6; i++)
		{
			GameObject a = Button("Animal" + i, animals.transform, -1.0f + 0.4f * i, 0.1f, animalSprite[i]);
			a.AddComponent<ShopCardForAnimal>();
			ShopItemBuyStage s = a.AddComponent<ShopItemBuyStage>();
			s.id = i;
			s.isAnimalCard = true;
			s.unlockPrice = animalPrice[i];
			s.lockObj = Make("Lock", a.transform);
			Sprite(s.lockObj, "lock");
			s.priceLabel = Label("Price", a.transform, "", 0, -0.15f);
			ShopItem(s);
		}
		windowManage.animalWindow = animals;

		// coin window: coin packs paid with money
		GameObject golds = Make("Golds", shop.transform, 0, 0);
		int[] rmb = { 2, 5, 10, 20 };
		int[] coins = { 2000, 6000, 15000, 35000 };
		for (int i = 0; i < 4; i++)
		{
			GameObject g = Button("Coins" + i, golds.transform, -0.75f + 0.5f * i, 0.1f, "coinPack" + i);
			ShopItemBuyStage s = g.AddComponent<ShopItemBuyStage>();
			s.id = 0;	// coin packs read a lock state too (ShopItemBuyStage.Start); any valid id
			s.isAnimalCard = false;
			s.unlockPrice = rmb[i];
			s.coinNum = coins[i];
			s.priceLabel = Label("Price", g.transform, "", 0, -0.15f);
			ShopItem(s);
		}
		windowManage.goldlWindow = golds;

		// ---- unlock window (end of the trial) ----
		unlockWindow = Make("UnlockWindow", ui, 0, 0, false);
		Cover(unlockWindow);
		Sprite(unlockWindow, "unlockBg");
		unlockLabel = Label("UnlockLabel", unlockWindow.transform, "", 0, 0.15f);
		Message(Button("UnlockBtn", unlockWindow.transform, -0.3f, -0.15f, "ok"), observer, "Unlock");
		Message(Button("CancelUnlockBtn", unlockWindow.transform, 0.3f, -0.15f, "cancel"), observer, "CancelUnlock");
		unlockGame.unlockObj = unlockWindow;
		unlockGame.unlockLabel = unlockLabel;
		unlockGame.charge = charge;
		unlockGame.widgetsManager = widgets;

		// ---- pause, back, volume, single / double ----
		GameObject pausePanel = Make("PausePanel", ui, 0, 0, false);
		Cover(pausePanel);
		Sprite(pausePanel, "pauseBg");
		GameObject pause = Button("PauseBtn", ui, 1.55f, 0.3f, "pause");
		pause.AddComponent<TimeOut>().buttonType = TimeOut.ButtonType.timeOut;
		pause.AddComponent<ShopWindowManage>().WindowObject = pausePanel;
		GameObject resume = Button("ResumeBtn", pausePanel.transform, 0, 0.3f, "continue");
		resume.AddComponent<TimeOut>().buttonType = TimeOut.ButtonType.continues;
		resume.AddComponent<ShopWindowManage>().WindowObject = pausePanel;
		GameObject back = Button("BackBtn", pausePanel.transform, 0, 0.1f, "back");
		LoadLevelOnClick backBtn = back.AddComponent<LoadLevelOnClick>();
		backBtn.levelName = "loading";
		backBtn.buttonType = LoadLevelOnClick.Buttontype.NeedSave;
		// Created after the observer, so the sound manager has subscribed when the saved volumes are sent.
		GameObject volume = Make("Volume", ui);
		Volume = volume.AddComponent<VolumeControl>();
		Volume.effectSlider = Slider("EffectSlider", pausePanel.transform, 0, -0.1f, volume, "EffectSliderChange");
		Volume.musicSlider = Slider("MusicSlider", pausePanel.transform, 0, -0.25f, volume, "MusicSliderChange");
		Message(Button("SaveVolumeBtn", pausePanel.transform, 0, -0.4f, "save"), volume, "SaveVolume");

		GameObject sdm = Make("SingleDoubleManage", ui);
		SingleDoubleManager = sdm.AddComponent<SingleDoubleManage>();
		SingleDoubleBtn = Button("SingleDoubleBtn", ui, 1.55f, 0.1f, "doubleMode");
		ClickToChange clickToChange = SingleDoubleBtn.AddComponent<ClickToChange>();
		clickToChange.singleDoubleManager = SingleDoubleManager;
		clickToChange.btnBg = SingleDoubleBtn.GetComponent<UISlicedSprite>();
		SingleDoubleManager.DoublePart1 = p2Hand;
		SingleDoubleManager.DoublePart2 = Status2.gameObject;
		SingleDoubleManager.DoublePart3 = EnergySlider2.gameObject;
		SingleDoubleManager.DoubleGoldSprite = gold2;
		SingleDoubleManager.DoubleGoldPrice = price2;
		SingleDoubleManager.DoubleTime = clock;
		SingleDoubleManager.status = new GameObject[0];

		// ---- versus end window ----
		WinWindow = Make("WinWindow", ui, 0, 0, false);
		Cover(WinWindow);
		Sprite(WinWindow, "winBg");
		TweenScale pop = WinWindow.AddComponent<TweenScale>();	// GameLogic plays it when the round ends
		pop.from = new Vector3(0.1f, 0.1f, 1f);
		pop.duration = 0.3f;
		pop.enabled = false;
		WinInfo = new UILabel[] {
			Label("WinInfo0", WinWindow.transform, "", 0, 0.25f),
			Label("WinInfo1", WinWindow.transform, "", 0, 0.05f),
			Label("WinInfo2", WinWindow.transform, "", 0, -0.1f),
		};
		LoadLevelOnClick winBackBtn = Button("WinBackBtn", WinWindow.transform, 0, -0.35f, "back").AddComponent<LoadLevelOnClick>();
		winBackBtn.levelName = "loading";
	}

	static showStatus BuffBar(string name, Transform parent, float x, float y, out BuffControl buff)
	{
		GameObject bar = Make(name, parent, x, y);
		showStatus st = bar.AddComponent<showStatus>();
		buff = bar.AddComponent<BuffControl>();
		st.buffControl = buff;
		GameObject gridObj = Make(name + "Grid", bar.transform);
		UIGrid grid = gridObj.AddComponent<UIGrid>();
		grid.cellWidth = 0.12f;
		buff.grid = grid;
		buff.aoc = gridObj.AddComponent<AlignOnChildren>();
		buff.aoc.grid = grid;
		GameObject Icon(string n) { GameObject g = Make(n, gridObj.transform, 0, 0, false); Sprite(g, "buff_" + n); return g; }
		buff.beDazzled = Icon("beDazzled");
		buff.camouflage = Icon("camouflage");
		buff.atOneFling = Icon("atOneFling");
		buff.doubleHit = Icon("doubleHit");
		buff.unbearableWeight = Icon("unbearableWeight");
		buff.bulletTime = Icon("bulletTime");
		buff.vertigo = Icon("vertigo");
		buff.doubleReward = Icon("doubleReward");
		ParticleSystem Par(string n) { return Make(n, bar.transform).AddComponent<ParticleSystem>(); }
		buff.breakObj = Par("breakObj");
		buff.shift = Par("shift");
		buff.bloodSpark = Par("bloodSpark");
		buff.frozenPar = Par("frozenPar");
		buff.endFrozenPar = Par("endFrozenPar");
		return st;
	}

	// A hand's card row: a table with one cell per slot.
	static UITable HandTable(string name, Transform parent)
	{
		GameObject go = Make(name, parent, 0, 0);
		go.transform.localPosition = new Vector3(0, 0, -0.05f);
		UITable table = go.AddComponent<UITable>();
		table.cellWidth = SlotWidth;
		table.hideInactive = false;	// a card keeps its slot's cell while the slot is locked
		return table;
	}

	const float SlotWidth = 0.25f;

	// One card slot: the slot button (ChargeforCardLocation, locked until bought) and the hand card over it
	// that is activated when the slot unlocks, picked into and dragged onto the field.
	static void CardSlot(string prefix, Transform slotRow, Transform cards, int index, string cardTag, UseCard.PlayerType player, DragDrop_Root root)
	{
		GameObject slot = Make(prefix + "CardSlot" + index, slotRow, SlotWidth * index, 0);
		UISlicedSprite slotSprite = Sprite(slot, "卡位 锁");
		Box(slot, 0.22f, 0.14f, 0.01f).center = new Vector3(0, 0, 0.05f);	// behind the hand card, at whatever depth a drop leaves it
		ChargeforCardLocation loc = slot.AddComponent<ChargeforCardLocation>();
		loc.index = index;
		loc.sprite = slotSprite;

		GameObject card = Make(prefix + "Card" + index, cards, SlotWidth * index, 0, false);
		card.tag = cardTag;
		Box(card, 0.2f, 0.13f, 0.01f);
		UISlicedSprite sprite = Sprite(card, "");
		ChangeCard change = card.AddComponent<ChangeCard>();
		change.Card = sprite;
		UseCard use = card.AddComponent<UseCard>();
		use.playerType = player;
		use.changeCard = change;
		use.tutorialManager = tutorial;
		DragDrop_ItemCard drag = card.AddComponent<DragDrop_ItemCard>();
		drag.cards = sprite;
		drag.changeCard = change;
		drag.useCard = use;
		drag.Root = root;
		loc.listObject = card;
		useCards.Add(use);
		slots.Add(loc);
	}

	static void ShopItem(ShopItemBuyStage s)
	{
		s.unlockWindow = buyWindow;
		s.unlockPriceLabel = buyPriceLabel;
		s.buyButton = buyButton;
	}

	// The shop card prefab AddCards clones into the card window (CardBuyState.Init sets it up).
	static GameObject ShopCardPrefab()
	{
		GameObject p = Engine.Prefab("ShopCard");
		p.SetActive(true);	// AddCards hides the prefab after cloning; the clones keep its state
		p.tag = "shopCard";
		p.layer = UILayer;
		Box(p, 0.3f, 0.4f, 0.01f);
		CardBuyState cbs = p.AddComponent<CardBuyState>();
		GameObject sprite = Make("Sprite", p.transform);
		cbs.Card = Sprite(sprite, "card_0");
		cbs.lockObj = Make("Lock", p.transform);
		Sprite(cbs.lockObj, "lock");
		cbs.unlockCoinLabel = Label("Price", p.transform, "", 0, -0.25f);
		cbs.label = cbs.unlockCoinLabel.gameObject;
		cbs.unlockWindow = buyWindow;
		cbs.unlockPriceLabel = buyPriceLabel;
		cbs._buyButton = buyButton;
		shopCardPrefab = p;
		return p;
	}

	public static void Wire()
	{
		GameLogic gl = observer.GetComponent<GameLogic>();
		CardManager cardManager = observer.GetComponent<CardManager>();
		ZombieManager zombieManager = observer.GetComponent<ZombieManager>();
		HumanManager humanManager = observer.GetComponent<HumanManager>();
		Achievement achievement = observer.GetComponent<Achievement>();
		SoundManager soundManager = observer.GetComponent<SoundManager>();
		GoldManage goldManage = observer.GetComponent<GoldManage>();

		unlockGame.gl = gl;
		unlockGame.shopItemDataManager = shopData;
		tutorial.gl = gl;
		gameTime.goldManger = goldManage;
		AddCards.gameLogic = gl;
		shopCardPrefab.GetComponent<CardBuyState>()._gameLogic = gl;
		SingleDoubleManager.gl = gl;
		foreach (UseCard use in useCards)
		{
			use.cardManager = cardManager;
			use.zombieManager = zombieManager;
			use.humanManager = humanManager;
			use.achievement = achievement;
			use.soundManager = soundManager;
		}
		foreach (ChargeforCardLocation loc in slots)
		{
			loc.widgetsManager = widgets;
			loc.charge = charge;
		}

		// energy bars send their value to their player's DataManage
		EnergySlider1.eventReceiver = FightField.Battery1;
		EnergySlider2.eventReceiver = FightField.Battery2;
	}
}
