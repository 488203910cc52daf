/*
 * Sets up a match from the mode read through CrossScene and then provides the handlers for zombie
 * kills, human deaths, humans crossing the line, flying coins and gold changes. Init fixes the
 * mode, prepares the managers and the pool, captures both coin goal positions and starts the
 * zombie and human spawners. gameMode decides whether gold and coin display are split between two
 * players or all go to player 1. In competitive mode a timer ends the match after GameWinTime
 * seconds, pauses time and shows the result window.
 */
using UnityEngine;

public class GameLogic : MonoBehaviour
{
	public GameMode gameMode;
	public ZombieManager zombieManager;

	public SingleDoubleManage singleDoubleManager;

	public  EffectManager effect;
	public GameObject singleDoubleBtn;
	public GameObject doubleGoldSprite;
    public GoldManage gm;

	public Transform ShopWindow;
	public GameObject ShopButton;

	public HumanManager humanManager;

	/// <summary>
	/// Zombies start spawning 2 seconds after Init and then every 3 seconds through
	/// InvokeRepeating.
	/// </summary>
	private float BeginSpawnZombieTime = 2;
	private float ZombieSpawnInterval = 3;
	
	/// <summary>
	/// Passed to humanManager as the delay before the first human and the gap between humans.
	/// </summary>
	private int beginSpawnHumanTime = 20;
	private int spawnHumanInterval = 15;
	
	/// <summary>
	/// Kill counts per side, reset in Init; the competitive result compares only these, not gold.
	/// </summary>
	private int zombieKilledByBottomPlayer;
	private int zombieKilledByTopPlayer;
	public int	dieZombieNum;
	public GameObject tweenTarget;
	public UILabel[] WinInfo;
	public UISlicedSprite backGround;
	public UISlicedSprite backGroundBottom;
	public CardManager cardManager;
	public Achievement _achievementSystem;


	public GoldManage goldManager;
	public AddCards addCards;
	public int GameWinTime = 300;

	public SceneManager sceneManager;
	public Achievement achievement;
	
	public Transform player1CoinGoal;
	public Transform player2CoinGoal;
	private Vector3 player1CoinPos;
	private Vector3 player2CoinPos;

	[HideInInspector]
	public SoundManager soundManager;

	public SpawnPool pool;
	//控制游戏音效
	public VolumeControl vc;

	//解锁游戏
	public UnlockGame unlockGame;

	public UILabel testLabel;

	/// <summary>
	/// -1 until the first bullet. SendBullet sets it to 0 and AnimalKilledZombie sets it to 1, so
	/// each SendBullet reports whether a kill came after the previous bullet.
	/// </summary>
	public int previousHit=-1;

	public void ShowProfitOfOneShot(int dodgeRate, int hitRate, bool res, int value){
		string showLabValue;
		if (res) {
			testLabel.color = Color.black;
			showLabValue  = "HR :"+hitRate+ ",DR :"+dodgeRate+ ",RES:"+res+",V:"+value;
			
		}else{
			testLabel.color = Color.cyan;
			showLabValue = "HR :"+hitRate+ ",DR :"+dodgeRate+ ",RES:"+res;
		}
		
		testLabel.text = showLabValue;
	}
	
	void Start ()
	{
		Init();
	}

	void Init()
	{
		int res = PlayerPrefs.GetInt("firstPlay", 0);
		int ac = PlayerPrefs.GetInt("active", 0);
		// The unlock window opens only when firstPlay is 1 and active is 0; both read as 0 when
		// missing.
		if (res == 1 && ac == 0)
		{
			unlockGame.ShowUnlockWindow();
		}
		// soundManager comes from this GameObject and must be fetched before its own Init and
		// before any sound call, such as in ResceOneHuman.
		soundManager = GetComponent<SoundManager>();
		sceneManager.Init();
		soundManager.Init();
		changeBackGround();

		goldManager.init();
		unlockGame.Init();
		Debug.Log("CrossScene.GetMode() is:"+CrossScene.GetMode());
		// Mode 2 is competitive, 1 is single, and any other value is cooperation.
		if (CrossScene.GetMode() == 2)
		{
			gameMode = GameMode.CompeteMode;
			addCards.AddCard();
			singleDoubleManager.ChangeDouble(false);
			singleDoubleBtn.SetActive(false);
			doubleGoldSprite.SetActive(true);
			previousHit=-1;
			Invoke("GetStatisticalInfo", GameWinTime);
		}
		else 
		{
			if (CrossScene.GetMode() == 1)
			{
				gameMode = GameMode.SingleMode;
				singleDoubleManager.ChangeSingle(false);
				addCards.AddCard();
			}
			else//合作
			{
				// gameMode is set to SingleMode here and the button is sent OnClick; any further
				// mode change is left to whatever receives that message.
				gameMode = GameMode.SingleMode;
				singleDoubleBtn.SendMessage("OnClick");//合作模式直接设定
				addCards.AddCard();
			}
		}

		zombieKilledByBottomPlayer = 0;
		zombieKilledByTopPlayer = 0;
		Debug.Log("gameMode is:"+gameMode);
		zombieManager.Init();
		// The pool must be set before spawning starts, because ResceOneHuman and CoinFlyToGoal
		// spawn from it.
		pool = PoolManager.Pools["Zombies"];
		// Goal positions are copied once, so moving the goal transforms later does not change
		// where coins fly or where amounts appear.
		player1CoinPos = player1CoinGoal.position;
		player2CoinPos = player2CoinGoal.position;
		BeginSpawnZombie();
		BeginSpawnHuman();
	}

	void InitFromGameMode()
	{
		if (gameMode == GameMode.CompeteMode)
		{
			singleDoubleManager.ChangeDouble(false);			
		}
		else
		{
			if (CrossScene.GetMode() == 1)
			{
				Debug.Log("单人");
				singleDoubleManager.ChangeSingle(false);
			}
			else //合作
			{
				singleDoubleManager.ChangeDouble(true);
			}
		}
	}

	public void ChangeBattleMode(bool toSingleMode = false)
	{
		if (toSingleMode)
		{
			// Observers are told before gameMode changes; false switches to cooperation, not
			// competition.
			zombieManager.NotifyObservers(NoticeType.ToSingleMode);
			gameMode = GameMode.SingleMode;
			Debug.Log("单人模式");
		}
		else
		{
			zombieManager.NotifyObservers(NoticeType.ToDoubleMode);
			gameMode = GameMode.CooperationMode;
			Debug.Log("双人模式");
		}
	}

	void BeginSpawnZombie()
	{
		InvokeRepeating("RandomCreateZombie", BeginSpawnZombieTime, ZombieSpawnInterval);
	}

	void RandomCreateZombie()
	{
		zombieManager.RandomCreateZombie();
	}
	public void SpawnZombieAtPos(Vector3 pos, ZombieType zt)
	{
		zombieManager.SpawnZombieAtPos(pos, zt);
	}

	public void BeginSpawnHuman()
	{
		humanManager.InitWithBeginSpawnHumanTimeAndInterval(beginSpawnHumanTime, 
			spawnHumanInterval, this);
	}

	public void ResceOneHuman(Transform humanTrans)
	{
		Transform go = pool.Spawn(pool.prefabs["gorilla"]);
		go.position = humanTrans.position;
		go.localRotation = Quaternion.Euler(0, 180, 0);
		Gorilla goScript = go.GetComponent<Gorilla>();
		goScript.InitFromGoalPos(humanTrans, pool);
		soundManager.EffectSound(EffectSoundType.Gorilla);
	}
	//一击致死卡
	public void AttackAllZombie(bool isSendByPlayer1 = true)
	{
		zombieManager.KillAllZombies(isSendByPlayer1);
	}

	public void SendBullet()
	{

		if(previousHit==0)
		{
			achievement.SendedBullet(false);
		
		}
		else if(previousHit==1)
		{
			achievement.SendedBullet(true);


		}
		previousHit=0;
	}

	public void AnimalKilledZombie(int coin, ZombieType zt = ZombieType.Boy, bool fromBottomPlayer = true, bool isDieByLion = false)
	{
		dieZombieNum++;
		previousHit=1;
		// The coin value after the killing side's double reward card, so 5 becomes 10 while that
		// card is on; it feeds Zombie.dieByLion for lion kills.
		int c = cardManager.doubleReward(coin, fromBottomPlayer);	//双倍奖赏
		if (isDieByLion)
		{
			Zombie.dieByLion += c;
		}
		if (fromBottomPlayer)
		{
			zombieKilledByBottomPlayer += 1;
			if (CrossScene.GetMode() == 1)
			{
				achievement.KilledZombie(zt);
			}
		}
		else
		{
			zombieKilledByTopPlayer += 1;
		}
	}

	public void HumanDead(bool killedByZombie = true, bool fromBottomPlayer = true)
	{
		// A zombie kill costs 10 gold and any other death 20. On a zombie kill player 1 always
		// loses 10, and in competitive mode player 2 does too. Otherwise the 20 comes from the
		// fromBottomPlayer side in competitive mode and from player 1 in the other modes.
		int humanCoin = 10;
		if (killedByZombie)
		{
			if (gameMode == GameMode.CompeteMode)
			{
				gm.addGold((0 - humanCoin), false);
			}
			gm.addGold((0 - humanCoin), true);
		}
		else
		{
			humanCoin *= 2;
			if (gameMode == GameMode.CompeteMode)
			{
				gm.addGold((0 - humanCoin), fromBottomPlayer);
			}
			else
			{
				gm.addGold((0 - humanCoin), true);
			}
		}
	}

	public void HumanCrossWinLineAndAddCoinToPlayer()
	{
		// Credits 50 to player 1 and, in competitive mode, to player 2 as well, showing the amount
		// at each credited side's coin goal (oy 1 for player 1, -1 for player 2).
		int humanCoin = 50;
		if (gameMode == GameMode.CompeteMode)
		{
			gm.addGold(humanCoin, false);
			ShowReduceCoin(-1, humanCoin);
		}
		gm.addGold(humanCoin, true);
		ShowReduceCoin(1, humanCoin);
	}

	public void GetStatisticalInfo()
	{
		// Pausing also halts Invoke timers and the Time.time-based card expiry.
		Time.timeScale = 0;
		
		// The labels are filled only when exactly three are assigned, and the window opens either
		// way. Kills decide the winner: 12 to 9 names player 1, and equal counts give a draw.
		if (WinInfo != null  && WinInfo.Length == 3)
		{
			if (zombieKilledByBottomPlayer > zombieKilledByTopPlayer)
			{
				WinInfo[0].text = "玩家1胜利!";
			}
			else
			{
				if (zombieKilledByBottomPlayer == zombieKilledByTopPlayer)
				{
					WinInfo[0].text = "势均力敌";
				}
				else
				{
					WinInfo[0].text = "玩家2胜利!";
				}
			}
			WinInfo[1].text = "玩家1: " + gm.goldNumPlayer1 + "金币";
			WinInfo[2].text = "玩家2: " + gm.goldNumPlayer2 + "金币";
			
		}
		ShowWinWindow();
		
		

	}

	public void addCoin(int t){
		
		goldManager.goldNumPlayer1+=t;

		goldManager.updateGold();

	}

	//庄园购买动物消耗金币

	public bool reduceCoin(int t){
		// Uses only player 1's gold and refuses any amount that would take it below zero. With 30
		// gold, t 50 returns false and leaves the gold unchanged, while t 30 leaves 0 and returns
		// true.
		if(goldManager.goldNumPlayer1-t>=0)
		{
		goldManager.goldNumPlayer1-=t;
			goldManager.updateGold();
			return true;
		}
		else
		{
			return false;
		}
		
	}

	public void TestFrozenZombie()
	{
		InvokeRepeating("FrozeZombie", 15, 20);
	}
	
	void FrozeZombie()
	{
		Debug.Log("fzzzz??");
	}
	
	public void PlayEffect(EffectType et)
	{
		effect.ShowEffect(et);
	}

    public void CoinFlyToGoal(Vector3 spawnPos, int coinValue, bool toPlayer1 = true)
	{
		Transform go = pool.Spawn(pool.prefabs["coin"]);
		spawnPos.z -= 0.5f;
		go.position = spawnPos;
		CoinControl cs = go.GetComponent<CoinControl>();
		if (gameMode == GameMode.CompeteMode)
		{
            // Only competitive mode honors toPlayer1; the other modes always send coins to player
            // 1's goal.
            cs.InitWithGoalPos(toPlayer1 ? player1CoinPos : player2CoinPos, this, coinValue, pool);
		}
		else
		{
            cs.InitWithGoalPos(player1CoinPos, this, coinValue, pool);
		}
	}

	public void AddGoldFormCoinPos(float oy, int coinValue)
	{
		if (gameMode == GameMode.CompeteMode)
		{
			// An oy above zero credits player 1; zero or below credits player 2.
			gm.addGold(coinValue, (oy > 0 ? true : false));
		}
		else
		{
			gm.addGold(coinValue, true);
		}
	}
	

	public void AddGoldFormTime(int coinValue)
	{
		if (gameMode == GameMode.CompeteMode)
		{
			gm.addGold(coinValue, true);
			gm.addGold(coinValue, false);
		}
		else
		{
			gm.addGold(coinValue, true);
		}
	}

	public void ShowReduceCoin(float oy, int coinValue)
	{
		Vector3 pos;
		if (gameMode == GameMode.CompeteMode)
		{
			pos = oy > 0 ? player1CoinPos : player2CoinPos;
		}
		else
		{
			pos = player1CoinPos;
		}
		WidgetsManager.ShowCoinInfo(pos, coinValue);
	}

	public void changeBackGround()//游戏场景背景切换
	{
		// Integer Random.Range excludes the upper bound, so i is 0, 1 or 2; the tutorial always
		// uses 2.
		int i = Random.Range(0, 3);
		if (TutorialManager.TutorialFlag)
		{
			i = 2;
		}
		switch (i)
		{
				case 0:
					backGround.spriteName = "field";
					backGroundBottom.spriteName = "fieldWidgets";
					break;
				case 1:
					backGround.spriteName = "farm";
					backGroundBottom.spriteName = "farmWidgets";
					break;
				case 2:
					backGround.spriteName = "street";
					backGroundBottom.spriteName = "streetWidgets";
					break;
			default:
				break;
			}
	}

	void ShowWinWindow()
	{
		if (!NGUITools.GetActive(tweenTarget))
		{
			NGUITools.SetActive(tweenTarget, true);
		}
		// Plays the target's first UITweener forward; the target needs at least one, or the
		// indexing throws.
		tweenTarget.GetComponents<UITweener>()[0].Play(true);
	}
}
