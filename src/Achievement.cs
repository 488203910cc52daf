/*
 * Tracks three groups of achievements: coin, zombie and other. Whether each stage is done is saved
 * in PlayerPrefs as a string of '0'/'1' characters, one per stage. Init loads those strings and
 * the progress counters, fills parallel arrays of names, descriptions, targets and rewards, and
 * builds achievementItems for display. ChangeCoin, SendedBullet, KilledZombie and UsedCards raise
 * and save counters, compare them with the target arrays, and call GotAchievement. GotAchievement
 * flags the stage, saves its string, pays gold through gm and shows a popup through
 * widgetsManager. Init must run before any of these methods, since the flag and target arrays are
 * created there.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// One display row of achievementItems, built by the Load methods from the parallel arrays of one
/// group.
/// </summary>
public struct AchievementItems
{
	public string achName;
	public string achDes;
	public string achReward;
	/// <summary>
	/// Progress text in the form "count/target", such as "3200/10000". It is only filled while the
	/// stage is not done, so a done item keeps the string default.
	/// </summary>
	public string achStage;
	public bool isDone;

	/// <summary>
	/// Complete once the achievement is done; a stage still in progress, such as "3/10", is not.
	/// </summary>
	public bool isComplete()
	{
		if(!isDone)
		{
			return false;
		}
		return true;
	}
}

public class Achievement : MonoBehaviour 
{


	public string coinAchievement;
	public string zombieAchievement;
	public string otherAchievement;


	/// <summary>
	/// Loaded from PlayerPrefs in Init. When false, ChangeCoin returns at once, so no coin counter
	/// or coin stage changes.
	/// </summary>
	public bool shoudleCheckCoinAch = false;
	public int addedCoin = 0;
	public int zeroCoinTimes = 0;

	/// <summary>
	/// Loaded in Init the same way. When false, KilledZombie ignores every kill, both the total and
	/// the per-type counts.
	/// </summary>
	public bool shouldCheckZombieAch = false;
	public int killedZombieCount = 0;
	public int killedCitizenZombieCount = 0;
	public int killedCityManagerZombieCount = 0;
	public int killedBoyZombieCount = 0;
	public int killedTaxiZombieCount = 0;
	public int killedTeacherZombieCount = 0;
	public int killedSwimmerZombieCount = 0;


	// sub achievement of others
	public int doubleHit = 0;
	public int spirt = 0;
	public int doubleReward = 0;
	public int zombieSea = 0;
	public int barrier = 0;
	public int cardCount = 0;
	
	/// <summary>
	/// coinFlag[i] mirrors character i of coinAchievement. It is the in-memory check the event
	/// methods use to avoid awarding a stage twice.
	/// </summary>
	public bool[] coinFlag;
	/// <summary>
	/// Targets for each stage, read at the same index as the matching flag, name, description and
	/// reward arrays.
	/// </summary>
	public int[] coinArray;

	public bool[] zombieFlag;
	public int[] zombieArray;

	public bool[] otherFlag;
	public int[] otherArray;

	/// <summary>
	/// Signed run length of shots, kept in memory only. It is not loaded or saved, so each new
	/// component instance starts at 0.
	/// </summary>
	public int continuousHit;

	public string[] coinName;
	public string[] zombieName;
	public string[] otherName;

	public string[] coinDescriptions;
	public string[] zombieDescriptions;
	public string[] otherDescriptions;


	public int[] coinReward;
	public int[] zombieReward;
	public int[] otherReward;

	/// <summary>
	/// Lets Start skip Init when another component already called Init before this object's Start
	/// ran.
	/// </summary>
	private bool hasInited =false;
	public ArrayList achievementItems;

	public GoldManage gm;
	private WidgetsManager widgetsManager;
	void Start () 
	{
		if(!hasInited)
		{
			Init ();
		}
	}

	public void Init()
	{
		// A missing key defaults to 1, so checking is on until something stores another value.
		shoudleCheckCoinAch = (PlayerPrefs.GetInt("shoudleCheckCoinAch", 1) == 1)?true:false;
		shouldCheckZombieAch = (PlayerPrefs.GetInt("shouldCheckZombieAch",1) == 1)?true:false;

		// Filled in load order: 9 coin items, then 17 zombie items, then 13 other items, at list
		// indices 0-8, 9-25 and 26-38.
		achievementItems = new ArrayList ();
		// Taken from the same GameObject; GotAchievement uses it to show the popup.
		widgetsManager = GetComponent<WidgetsManager>();

		LoadCoinAchievement ();
		LoadZombieAchievement ();
		LoadOtherAchievements ();
		hasInited = true;
	}


	public bool HaveAchievement()
	{
		bool have = true;
		// False only when all three strings still equal the defaults the Load methods use for
		// missing keys.
		if(coinAchievement == "0000000000" && otherAchievement == "0000000000000" && zombieAchievement == "00000000000000000")
		{
			have = false;
		}

		return have;
	}


	public void LoadCoinAchievement()
	{
		coinAchievement = PlayerPrefs.GetString("coinAchievement", "0000000000");
		addedCoin = PlayerPrefs.GetInt("addedCoin", 0);
		zeroCoinTimes = PlayerPrefs.GetInt("zeroCoinTimes", 0);

		// zero money 1
		// zero money 10 times
		coinFlag = new bool[9];
		// Indices 0-6 are lifetime coin targets and index 8 is the number of times the coins
		// reached zero. Only the first 9 entries are used, because the loop runs over coinFlag.
		coinArray = new int[]{1000, 5000, 10000, 50000, 100000, 500000, 1000000, 0, 10, 0};
		coinName = new string[]{"第一桶金", "温饱不愁",  "财源滚滚", "暴发户", "土财主", "大富翁", "高富帅", "穷光蛋", "矮穷挫"};
		coinDescriptions = new string[]{"赚了1000枚金币。", "赚了5000枚金币。", "赚了10000枚金币。", "赚了50000枚金币。",
			"赚了100000枚金币。", "赚了500000枚金币。", "赚了1000000枚金币。","金币为0。","10次金币都变为0。"};

		coinReward = new int[]{50, 100, 500, 1000, 5000, 10000, 20000, 50, 500};
		// Each stage is done when the character at its index in the saved string is "1".
		for(int i = 0; i < coinFlag.Length; i++)
		{
			bool isExist = (this.GetBitNumber(this.coinAchievement, i) == "1")?true:false;
			coinFlag[i] = isExist;

			AchievementItems ac = new AchievementItems();
			ac.achName = coinName[i];
			ac.achDes = coinDescriptions[i];
			ac.achReward = coinReward[i] + "";
			ac.isDone = isExist;


			if(!isExist)
			{
				// Stages 0-6 all show the same lifetime total. For example, addedCoin 3200 at i =
				// 2 gives "3200/10000".
				if(i <= 6)
				{
					ac.achStage = this.addedCoin  +"/"+ coinArray[i];
				}
				else if(i == 7)
				{
					ac.achStage = "0/1";
				}
				else if (i == 8)
				{
					ac.achStage = this.zeroCoinTimes +"/"+ coinArray[i];
				}
				else if (i == 9)
				{
					ac.achStage = "0/1";
				}
			}

			achievementItems.Add(ac);
		}
	}

	public void LoadOtherAchievements()
	{
		otherAchievement = PlayerPrefs.GetString("otherAchievement", "0000000000000");

		doubleHit = PlayerPrefs.GetInt("doubleHit", 0);
		spirt = PlayerPrefs.GetInt("spirt", 0);
		doubleReward = PlayerPrefs.GetInt("doubleReward", 0);
		zombieSea = PlayerPrefs.GetInt("zombieSea", 0);
		barrier = PlayerPrefs.GetInt("barrier", 0);
		cardCount = PlayerPrefs.GetInt("cardCount", 0);
		
		// Indexed by i - 3 for other stages 3 to 9, so stage 3 uses doubleHit, 7 uses barrier, and
		// 8 and 9 both use cardCount.
		int[] cardCountArray = new int[]{doubleHit, spirt, doubleReward, zombieSea, barrier, cardCount, cardCount};
		
		otherFlag = new bool[13];
		otherArray = new int[]{1, 1, 1, 10, 10, 10, 10, 10, 5, 50, 1, 20, 0};

		otherName = new string[]{"坚持不懈", "恒贵为金", "动物饲养员", "狙击", "奋力杀敌", "事半功倍", "尸海战术", "不许动", 
			"卡片的滋味","卡片达人", "收藏家",  "考古学家", "捕尸达人"};


		otherDescriptions = new string[]{
			"连续登陆一个星期。", "连续登陆一个月。","解锁所有动物。", "使用10次双倍命中卡片。",
			"使用10次一鼓作气卡片。", "使用10次双倍奖励卡片。", "使用10次尸海战术卡片。",
			"使用10次放置路障卡片。", "使用5次卡片。", "使用50次卡片。","解锁所有卡片。","达成20个成就。", "达成所有成就。"};

		otherReward = new int[]{1000, 10000, 5000, 1000,1000, 1000, 1000,1000, 500, 5000, 5000, 5000, 20000};
		
		for(int i = 0; i < otherFlag.Length; i ++)
		{
			bool isExist = (this.GetBitNumber(this.otherAchievement, i) == "1")?true:false;
			otherFlag[i] = isExist;
			AchievementItems ac = new AchievementItems();
			ac.achName = otherName[i];
			ac.achDes = otherDescriptions[i];
			ac.isDone = isExist;
			ac.achReward = otherReward[i] + "";
			
			if(!isExist)
			{
				string stage = string.Empty;
				// Stages 0-2 and 10-12 show a fixed "0/1", because no counter here tracks them.
				if(i <= 2)
				{
					stage = "0/1";
				}
				else if (i <= 9)
				{
					// For example, cardCount 3 at i = 8 reads cardCountArray[5] and gives "3/5".
					stage = stage + cardCountArray[i-3] +"/"+ otherArray[i];
				}
				else
				{
					stage = "0/1";
				}

				ac.achStage = stage;
			}
			achievementItems.Add(ac);
		}
	}


	public void LoadZombieAchievement()
	{
		zombieAchievement = PlayerPrefs.GetString("zombieAchievement", "00000000000000000");
		killedZombieCount = PlayerPrefs.GetInt("killedZombieCount", 0);
		// turn kill zombie/ combo kill/ hit zombie
		
		zombieFlag = new bool[17];
		// Indices 0-4 are total-kill targets, 5-10 per-type kill targets, 11-12 hit-run lengths
		// and 13-15 miss-run lengths.
		zombieArray = new int[]{10, 100, 500, 1000, 5000, 300, 500, 500, 500, 500, 500, 10, 50, 15, 20, 50, 300};

		killedCitizenZombieCount = PlayerPrefs.GetInt("killedCitizenZombieCount", 0);
		killedCityManagerZombieCount = PlayerPrefs.GetInt("killedCityManagerZombieCount", 0);
		killedBoyZombieCount = PlayerPrefs.GetInt("killedBoyZombieCount", 0);
		killedTaxiZombieCount = PlayerPrefs.GetInt("killedTaxiZombieCount", 0);
		killedTeacherZombieCount = PlayerPrefs.GetInt("killedTeacherZombieCount", 0);
		killedSwimmerZombieCount = PlayerPrefs.GetInt("killedSwimmerZombieCount", 0);
		// Indexed by i - 5 for zombie stages 5 to 10, in the same order as the KilledZombie switch
		// cases.
		int[] killedTypeZombieCountArray = new int[]{killedCitizenZombieCount, killedCityManagerZombieCount, killedBoyZombieCount, killedTaxiZombieCount, killedTeacherZombieCount, killedSwimmerZombieCount};
		zombieName = new string[]{"战场新兵", "战场老兵", "保卫家园", "战功赫赫", "僵尸猎人", "全民公敌", "以暴制暴", 
			"小霸王", "违章运载", "讳疾忌医", "禁止游泳", "神射手", "精准击杀", "衰", "挫", "弱爆了", "大满贯"};

		zombieDescriptions = new string[]{"打死10只僵尸。", "打死100只僵尸。", "打死500只僵尸。","打死1000只僵尸。", "打死5000只僵尸。",
			"打死300只市民僵尸。","打死500只城管执法僵尸。","打死500只男孩僵尸。","打死500只出租车司机僵尸。",
			"打死500只教师僵尸。","打死500只游泳健将僵尸。","连续击杀10只僵尸。","连续击杀50只僵尸。",
			"连续10颗子弹未命中。","连续20颗子弹未命中。","连续50颗子弹未命中。", "必杀一次获得300个金币。"};
		zombieReward = new int[]{20, 50, 200, 500, 1000, 50, 100, 100, 100, 100, 100, 100, 1000, 30, 50, 100, 500};

		for(int i = 0; i < zombieFlag.Length; i ++)
		{
			bool isExist = (this.GetBitNumber(this.zombieAchievement, i) == "1")?true:false;
			zombieFlag[i] = isExist;
			AchievementItems ac = new AchievementItems();
			ac.achName = zombieName[i];
			ac.achDes = zombieDescriptions[i];
			ac.isDone = isExist;
			ac.achReward = zombieReward[i] + "";

			if(!isExist)
			{
				string stage = string.Empty;
				
				// Stages 0-4 all compare the single killedZombieCount. For example, 120 kills at i
				// = 2 gives "120/500".
				if(i <= 2)
				{
					stage = stage + killedZombieCount + "/" + zombieArray[i];
				}
				else if (i <= 4)
				{
					stage = stage + killedZombieCount + "/" + zombieArray[i];
				}
				else if(i <= 10)
				{
					// For example, i = 7 reads killedTypeZombieCountArray[2],
					// killedBoyZombieCount, and gives "n/500".
					stage = stage + killedTypeZombieCountArray[i - 5] +"/"+ zombieArray[i];
				}
				else
				{
					// Stages 11 and up show "0/1", because the hit and miss runs are not saved
					// between sessions.
					stage = "0/1";
				}
				ac.achStage = stage;
			}

			achievementItems.Add(ac);
		}
	}

	void PrintCoinAchievement()
	{
		Debug.Log("coinAchievement is:" + coinAchievement);
	}

	public void ChangeCoin(int maddedCoin, int currentCoin)
	{
		// if the coin achievement are not all acquired
		if(shoudleCheckCoinAch == false)
			return;

		// Lifetime coin counting stops once bit 6, the highest coin stage, is set.
		if((this.GetBitNumber(this.coinAchievement, 6) == "0") && (maddedCoin > 0))
		{
			// Saved after every gain, so progress survives even if no stage is reached.
			this.addedCoin += maddedCoin;
			PlayerPrefs.SetInt("addedCoin", addedCoin);
			// One call can award several stages. For example, 4000 saved plus 1500 gives 5500,
			// which passes targets 1000 and 5000; stages 0 and 1 are awarded if not yet flagged.
			for(int i = 0; i <= 6; i ++)
			{
				if(!coinFlag[i])
				if(addedCoin >= coinArray[i])
				{
					this.GotAchievement(AchievementType.Coin, i);
				}
			}
		}
		// Runs even when no coins were added, so a spend that leaves 0 counts as a zero event.
		if(currentCoin <= 0)
		{
			// The first time counts inside GotAchievement for stage 7, each later one here.
			if(!coinFlag[7])
			{
				this.GotAchievement(AchievementType.Coin, 7);
			}
			else
			{
				this.zeroCoinTimes ++;
				PlayerPrefs.SetInt("zeroCoinTimes", zeroCoinTimes);
			}
			// For example, on the tenth zero event zeroCoinTimes reaches 10 and stage 8 is awarded
			// in the same call.
			if(this.zeroCoinTimes >= 10 && !coinFlag[8])
			{
				this.GotAchievement(AchievementType.Coin, 8);
			}
		}
	}


	/// <summary>
	/// continuousHit is positive for a run of hits and negative for a run of misses; a change of
	/// direction starts the new run at that shot.
	/// </summary>
	public void SendedBullet(bool hitted)
	{
		if(hitted == true)
		{
			// Continues a run of hits. A positive or zero value means the last shot hit or no shot
			// has been taken.
			if(this.continuousHit >= 0)
			{
				this.continuousHit++;
			}
			else
			{
				this.continuousHit = 1;
			}
		}
		else
		{
			if(this.continuousHit <= 0)
			{
				this.continuousHit --;
			}
			else
			{
				this.continuousHit = -1;
			}
		}

		// Hit-run thresholds are zombieArray[11] and [12], 10 and 50. Each flag check stops the
		// same stage from being awarded again.
		if(this.continuousHit >= zombieArray[11] && !zombieFlag[11])
		{
			this.GotAchievement(AchievementType.Zombie, 11);
		}

		if(this.continuousHit >= zombieArray[12] && !zombieFlag[12])
		{
			this.GotAchievement(AchievementType.Zombie, 12);
		}

		// Negating the counter turns a miss run into a positive length. For example, -20 passes
		// thresholds 15 and 20 (stages 13 and 14) but not 50.
		if(-this.continuousHit >= zombieArray[13] && !zombieFlag[13])
		{
			this.GotAchievement(AchievementType.Zombie, 13);
		}

		if(-this.continuousHit >= zombieArray[14] && !zombieFlag[14])
		{
			this.GotAchievement(AchievementType.Zombie, 14);
		}

		if(-this.continuousHit >= zombieArray[15] && !zombieFlag[15])
		{
			this.GotAchievement(AchievementType.Zombie, 15);
		}
	}
	
	public void KilledZombie(ZombieType zombieType)
	{
		if(shouldCheckZombieAch == false)
		{
			return;
		}

		// Total kills stop being counted and saved once stage 4, the highest total target, is
		// flagged.
		if(!zombieFlag[4])
		{
			killedZombieCount ++;
			PlayerPrefs.SetInt("killedZombieCount", killedZombieCount);

			// As with coins, one kill can pass more than one total target only if the saved count
			// skipped ahead; each unflagged stage is checked.
			for(int i = 0; i < 5; i ++)
			{
				if(!zombieFlag[i])
				if(killedZombieCount >= zombieArray[i])
				{
					this.GotAchievement(AchievementType.Zombie, i);
				}
			}
		}
		// Each per-type counter stops increasing once its own stage is flagged. Types without a
		// case here only add to the total.
		switch ( zombieType)
		{
			case ZombieType.Citizen:
			if(!zombieFlag[5])
			{
				killedCitizenZombieCount ++;
				PlayerPrefs.SetInt("killedCitizenZombieCount", killedCitizenZombieCount);
				if(killedCitizenZombieCount >= zombieArray[5])
				{
					this.GotAchievement(AchievementType.Zombie, 5);
				}
			}

				break;
			case ZombieType.CityManager:
			if(!zombieFlag[6])
			{
				killedCityManagerZombieCount ++;
				PlayerPrefs.SetInt("killedCityManagerZombieCount", killedCityManagerZombieCount);
				if(killedCityManagerZombieCount >= zombieArray[6])
				{
					this.GotAchievement(AchievementType.Zombie, 6);
				}
			}
				break;
			case ZombieType.Boy:
			if(!zombieFlag[7])
			{
				killedBoyZombieCount ++;
				PlayerPrefs.SetInt("killedBoyZombieCount", killedBoyZombieCount);
				if(killedBoyZombieCount >= zombieArray[7])
				{
					this.GotAchievement(AchievementType.Zombie, 7);
				}
			}
				break;
			case ZombieType.TaxiDriver:
			if(!zombieFlag[8])
			{
				killedTaxiZombieCount ++;
				PlayerPrefs.SetInt("killedTaxiZombieCount", killedTaxiZombieCount);
				if(killedTaxiZombieCount >= zombieArray[8])
				{
					this.GotAchievement(AchievementType.Zombie, 8);
				}
			}
				break;
			// ZombieType.Nurse increments killedTeacherZombieCount and drives stage 9.
			case ZombieType.Nurse:
			if(!zombieFlag[9])
			{
				killedTeacherZombieCount ++;
				PlayerPrefs.SetInt("killedTeacherZombieCount", killedTeacherZombieCount);
				if(killedTeacherZombieCount >= zombieArray[9])
				{
					this.GotAchievement(AchievementType.Zombie, 9);
				}
			}
				break;
			case ZombieType.Swimmer:
			if(!zombieFlag[10])
			{
				killedSwimmerZombieCount ++;
				PlayerPrefs.SetInt("killedSwimmerZombieCount", killedSwimmerZombieCount);
				if(killedSwimmerZombieCount >= zombieArray[10])
				{
					this.GotAchievement(AchievementType.Zombie, 10);
				}
			}
				break;
		}
	}

	/// <summary>
	/// Unlike the other event methods, there is no enable flag here; card use is always counted.
	/// </summary>
	public void UsedCards(CardType ct)
	{
		// The total card count stops once stage 9, the higher target of 50, is flagged.
		if(!otherFlag[9])
		{
			cardCount ++;
			if(!otherFlag[8])
			if(cardCount >= otherArray[8])
			{
				this.GotAchievement(AchievementType.Other, 8);
			}
			// This needs no flag check of its own: the outer guard already skips this block once
			// stage 9 is flagged.
			if(cardCount >= otherArray[9])
			{
				this.GotAchievement(AchievementType.Other, 9);
			}
			
			// Saved after the checks, so a stage is awarded in the same call that reaches its
			// target.
			PlayerPrefs.SetInt("cardCount", cardCount);
		}

		// Other card types only add to the total count.
		switch(ct)
		{
			case CardType.doubleHit:
			if(!otherFlag[3])
			{
				doubleHit ++;
				
				PlayerPrefs.SetInt("doubleHit", doubleHit);
				
				if(doubleHit >= otherArray[3])
				{
					this.GotAchievement(AchievementType.Other, 3);
				}
			}
				break;
			case CardType.atOneFling:
				if(!otherFlag[4])
				{
					spirt ++;
					
					PlayerPrefs.SetInt("spirt", spirt);
					
					if(spirt >= otherArray[4])
					{
						this.GotAchievement(AchievementType.Other, 4);
					}
				}
				break;
			case CardType.doubleReward:
				if(!otherFlag[5])
				{
					doubleReward ++;
				
					PlayerPrefs.SetInt("doubleReward", doubleReward);
				
					if(doubleReward >= otherArray[5])
					{
						this.GotAchievement(AchievementType.Other, 5);
					}
				}
				break;
			case CardType.zombieWaveAttack:
				if(!otherFlag[6])
				{
					zombieSea ++;
				
					PlayerPrefs.SetInt("zombieSea", zombieSea);
				
					if(zombieSea >= otherArray[6])
					{
						this.GotAchievement(AchievementType.Other, 6);
					}
				}
				break;
			case CardType.roadblock:
				if(!otherFlag[7])
				{
					barrier ++;
				
					PlayerPrefs.SetInt("barrier", barrier);
				
					if(barrier >= otherArray[7])
					{
						this.GotAchievement(AchievementType.Other, 7);
					}
				}
				break;
		}
	}

	/// <summary>
	/// Returns the one-character string at index, which the Load methods compare with "1". An index
	/// past the end logs an error before Substring is called.
	/// </summary>
	public string GetBitNumber(string target, int index)
	{
		if(index >= target.Length)
		{
			Debug.LogError("超出范围");
		}
		return target.Substring(index, 1);
	}

	/// <summary>
	/// Sets the flag, persists the updated string (and, for stage 7 of the coins, the zero count),
	/// then pays the gold reward and shows the popup; gm and widgetsManager must be set by then.
	/// </summary>
	public void GotAchievement(AchievementType at, int stage)
	{
		// The PlayerPrefs key the updated string is saved under. It matches the key the Load
		// methods read.
		string type = string.Empty;

		string toSave = string.Empty;
		if(at == AchievementType.Coin)
		{
			this.coinFlag[stage] = true;
			Debug.Log("org coinAchievement is:" + coinAchievement);
			
			// Stage 7 is the first time the coins reached zero; it is counted here, and ChangeCoin
			// counts each later time.
			if(stage == 7)
			{
				this.zeroCoinTimes ++;
				PlayerPrefs.SetInt("zeroCoinTimes", zeroCoinTimes);
			}
		
			type = "coinAchievement";
			HelpClass.SetBitNumber(ref coinAchievement, stage);
			toSave = coinAchievement;
		}
		else if(at == AchievementType.Zombie)
		{
			this.zombieFlag[stage] = true;
			type = "zombieAchievement";
	
			HelpClass.SetBitNumber(ref zombieAchievement, stage);
			toSave = zombieAchievement;
		}
		else if(at == AchievementType.Other)
		{
			type = "otherAchievement";
			HelpClass.SetBitNumber(ref otherAchievement, stage);
			toSave = otherAchievement;

			otherFlag[stage] = true;
		}
		
		PlayerPrefs.SetString(type, toSave);

		// The reward comes from the same stage index in the group's reward array, through
		// GetAchievementReward.
		gm.addGold(GetAchievementReward(at, stage), true);

		widgetsManager.ShowAchieveWinodow(GetAchieveName(at, stage), 5f);
	}


	/// <summary>
	/// Stages beyond an array's length throw an IndexOutOfRangeException from the array access. Any
	/// other enum value returns the initial string.Empty.
	/// </summary>
	public string GetAchieveName(AchievementType at, int stage)
	{
		string achieveName = string.Empty;
		if(at == AchievementType.Coin)
		{
			achieveName = coinName[stage];
		}
		else if(at == AchievementType.Zombie)
		{
			achieveName = zombieName[stage];
		}
		else if(at == AchievementType.Other)
		{
			achieveName = otherName[stage];
		}

		return achieveName;
	}

	/// <summary>
	/// Reads the reward at the stage index of the chosen group; any other enum value returns 0.
	/// </summary>
	public int GetAchievementReward(AchievementType at, int stage)
	{
		int result = 0;
		if(at == AchievementType.Coin)
		{
			result = coinReward[stage];
		}
		else if(at == AchievementType.Zombie)
		{
			result = zombieReward[stage];
		}
		else if(at == AchievementType.Other)
		{
			result = otherReward[stage];
		}
		return result;
	}

	/// <summary>
	/// Returns the masked value, not 0 or 1. For example, target 6 with bit 2 gives 4, and with bit
	/// 0 gives 0.
	/// </summary>
	public int GetBitNumber(int target, int desireBit)
	{
		int bitNumber = (int)Mathf.Pow(2, desireBit);
		return target & bitNumber;
	}

	/// <summary>
	/// Builds the digits least significant first. For example, 6 gives "011", and 0 appends nothing
	/// because the loop never runs.
	/// </summary>
	public string IntToBin(int v)
	{
		string ivstring = string.Empty;
		while(v != 0)
		{
			ivstring += v % 2;
			v /= 2;
		}

		return ivstring;
	}

}
 

public enum AchievementType
{
	Coin = 0,
	Zombie =1,
	Other = 2
}
