/*
 * Runs one player's launcher: it aims, charges gold, spawns bullets from its own pool and
 * schedules super attacks with Unity timers. Start names and creates the pool, so pool is null
 * until then. SendBullet checks camouflage, freeze and isCanBeSend, then stores the target in
 * statics that the bullets read. It then branches on TypeBullet. Banana, stone and lion shots
 * block further shots until CanBeSend or ActualAttack runs again. DestroySpawn returns finished
 * bullets to the pool.
 */
using UnityEngine;
 
public class BatteryAction : MonoBehaviour { 
	
	public Transform TranBattery;
	public Transform TransformSendBullet;
	public GameObject ObjNutBullet;
	public GameObject ObjStoneBullet;
	public GameObject ObjBananaBullet;
	public GameObject superBananaBullet;
	public GameObject superNutBullet;
	public GameObject rocketBullet;
	public DataManage MDataManage;
	public GoldManage mGoldManage;
	public GameLogic MGameLogic;
	public CardManager cardManager;
	float nowTime;
	public float SendNutIntervalTime;
	public BulletType TypeBullet;
	public BatteryType MBatteryType;
	string poolName ;
	public BuffControl buffControl;
	
	/// <summary>
	/// Named after the player, parented to this battery, and used for every normal bullet. Super
	/// nuts come from the shared "Zombies" pool instead.
	/// </summary>
	private SpawnPool pool;
	
	public enum BatteryType
	{
		Player1, Player2
	}

	public enum BulletType
	{
		Banana = 0,
		Nut = 1,
		Stone = 2,
		LionBullet = 3
	}

	/// <summary>
	/// Cleared after banana, stone and lion shots; only CanBeSend and ActualAttack set it back.
	/// </summary>
	private bool isCanBeSend = true;
	
    /// <summary>
    /// Static, so it is shared by both batteries, and the last target sent by either one wins.
    /// </summary>
    public static Vector3 Vector3TargetPos = new Vector3(0, 0, 0);
	
	/// <summary>
	/// Subtracted from that player's non-super banana base hit rate.
	/// </summary>
	public static int reduceHitRate_Player1 = 0;
	
	public static int reduceHitRate_Player2 = 0;
	
	/// <summary>
	/// Zeroed by a banana that finishes its path without touching a zombie or human.
	/// </summary>
	public static int beSet = 0;
	public static int noBeSet = 0;
	// Use this for initialization
	void Start () {
		switch (MBatteryType) {
		case BatteryType.Player1:
			poolName = "Player1";
			break;
		case BatteryType.Player2:
			poolName = "Player2";
			break;
		default:
			break;
		}
		CreatePools ();
	}
	
	public void changeNut ()
	{
		TypeBullet = BulletType.Nut;
	}

	public void changeBanana ()
	{
		TypeBullet = BulletType.Banana;
	}

	public void changeStone ()
	{
		TypeBullet = BulletType.Stone;
	}

	public void changeLionBullet ()
	{
		TypeBullet = BulletType.LionBullet;
	}

	public void RotationBattery (Vector3 targetPosition, bool isPlayer1)
	{
		// Dropping z keeps the aim in the x-y plane.
		targetPosition = new Vector3(targetPosition.x,targetPosition.y,0);
		Vector3 vector = targetPosition - TransformSendBullet.position;
		vector.z = 0;
		// Vertigo (a versus card) mirrors the aim.
		vector.x = cardManager.vertigo(vector.x, isPlayer1);
		// Using -vector as the up axis points the launcher's local down axis at the target. A
		// target straight above gives up (0,-1,0), a half turn about z.
		TransformSendBullet.localRotation = Quaternion.LookRotation(Vector3.forward, -vector);
	}

	public void CanBeSend()
	{
		isCanBeSend = true;
	}

	public void SendBullet (Vector3 targetPosition)
	{
		// The three checks return before any target is stored or gold is taken.
		if (cardManager.camouflage(MBatteryType == BatteryType.Player1)) {
			return;	
		}
		if (cardManager.IsFrozen(MBatteryType == BatteryType.Player1)) {
			return;
		}
		if (!isCanBeSend) {
			return;	
		}
		// Stored before the type switch so that bullets spawned below read the fresh target.
		Vector3TargetPos = targetPosition;
		switch(MBatteryType)
		{
		case BatteryType.Player1:
			SingleDoubleManage.pointOne = targetPosition;
			break;
		case BatteryType.Player2:
			SingleDoubleManage.pointTwo = targetPosition;
			break;
		}
		switch (TypeBullet) {
		case BulletType.Banana:		
			if (ReduceGolds(GoldManage.monkeyBulletPrice1,GoldManage.monkeyBulletPrice2,GoldManage.monkeyBulletPrice3)) {
				SendBanana();
                isCanBeSend = false;
			}
			break;
		case BulletType.Nut:
			// nowTime starts at 0, so the first nut needs Time.time to exceed the interval. The
			// timer restarts even when the gold charge fails.
			if (Time.time - nowTime > SendNutIntervalTime) {
				if (ReduceGolds(GoldManage.squirrelBulletPrice1,GoldManage.squirrelBulletPrice2,GoldManage.squirrelBulletPrice3))
					SendNut ();
				nowTime = Time.time;
			}
			break;
		case BulletType.Stone:
			if (ReduceGolds(GoldManage.bearBulletPrice1,GoldManage.bearBulletPrice2,GoldManage.bearBulletPrice3)) {
				SendRocket();
				isCanBeSend = false;
			}
			break;
		case BulletType.LionBullet:
			// No gold is charged, and sending is blocked before the animal check, even if no
			// animal type matches.
			isCanBeSend = false;
			if (MDataManage.mAnimalType == AnimalType.Monkey) {
				SendSuperBananaBullet ();
			}
			else if(MDataManage.mAnimalType == AnimalType.Squirrel){
				SendSuperNuts ();
			}
			else if(MDataManage.mAnimalType == AnimalType.Bear){
				SendSuperStones ();
			}
			break;
		default:
			break;
		}
		// Runs after every branch, whether or not anything spawned, but not after the early
		// returns above.
		MGameLogic.SendBullet ();
	}

	/// <summary>
	/// Chooses one of three prices by the player's bullet size (0, 1 or 2), passes it through
	/// atOneFling and then unbearableWeight, and returns whether reduceGold took it.
	/// </summary>
	public bool ReduceGolds (int g0,int g1,int g2)
	{
		bool isSuccess = false;
		int cost;
		switch ((MBatteryType == BatteryType.Player1) ? DataManage.bulletSize_Player1 : DataManage.bulletSize_Player2) {
		case 0:
			cost = cardManager.atOneFling(g0, MBatteryType == BatteryType.Player1);
			isSuccess = mGoldManage.reduceGold(cardManager.unbearableWeight(cost, MBatteryType == BatteryType.Player1),MBatteryType);
			break;
		case 1:
			cost = cardManager.atOneFling(g1, MBatteryType == BatteryType.Player1);
			isSuccess = mGoldManage.reduceGold(cardManager.unbearableWeight(cost, MBatteryType == BatteryType.Player1),MBatteryType);
			break;
		case 2:
			cost = cardManager.atOneFling(g2, MBatteryType == BatteryType.Player1);
			isSuccess = mGoldManage.reduceGold(cardManager.unbearableWeight(cost, MBatteryType == BatteryType.Player1),MBatteryType);
			break;
		default:
			// A size outside 0–2 logs this error and returns false, so no bullet is sent.
			Debug.LogError ("The digital beyond the range!!");
			break;
		}
		return isSuccess;
	}

	void SendNut ()
	{
		Transform spawnNutTran = pool.Spawn (ObjNutBullet.transform, TransformSendBullet.position, TransformSendBullet.rotation);	
		spawnNutTran.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		NutBullet spawnNutBullet = spawnNutTran.GetComponent<NutBullet> ();	
		spawnNutBullet.Shotter = (MBatteryType == BatteryType.Player1) ? NutBullet.SendPlayer.Player1 : NutBullet.SendPlayer.Player2;	
		spawnNutBullet.MBatteryAction = this;
		spawnNutBullet.IsSuper = false;	
		spawnNutBullet.StartNut ();	
		MDataManage.SendBullet (spawnNutTran);
		MGameLogic.soundManager.AnimalAttackSound (AnimalAttackSoundType.Nut);
	}

	void SendRocket()
	{
		Vector3 rocketSendPosition = (MBatteryType == BatteryType.Player1) ? SingleDoubleManage.pointOne :SingleDoubleManage.pointTwo;
		rocketSendPosition.y = 1f;
		rocketSendPosition.z = -0.6f;
		Transform rocketTran = pool.Spawn(rocketBullet.transform, rocketSendPosition, rocketBullet.transform.rotation);
		RocketBullet rocketBulletScript = rocketTran.GetComponent<RocketBullet>();
		rocketBulletScript.Shotter = (MBatteryType == BatteryType.Player1)?RocketBullet.SendPlayer.Player1:RocketBullet.SendPlayer.Player2;
		rocketBulletScript.MBatteryAction = this;
		rocketBulletScript.soundManager = MGameLogic.soundManager;
		rocketBulletScript.FlyToGoal();
		MDataManage.SendBullet(rocketTran);
	}

	void SendBanana ()
	{
		Transform spawnBananaTran = pool.Spawn (ObjBananaBullet.transform, TransformSendBullet.position, TransformSendBullet.rotation);	
		// Spawned at zero scale and not launched here; BananaBullet.SendBullet later sets its
		// scale to 0.6 or 1.8.
		spawnBananaTran.localScale = Vector3.zero;
		BananaBullet spawnBananaBullet = spawnBananaTran.GetComponent<BananaBullet> ();	
		spawnBananaBullet.Shotter = (MBatteryType == BatteryType.Player1) ? BananaBullet.SendPlayer.Player1 : BananaBullet.SendPlayer.Player2;	
		spawnBananaBullet.MBatteryAction = this;	
		MDataManage.SendBullet (spawnBananaTran);
		Invoke ("PlayBananaSound", 0.3f);
	}

	void PlayBananaSound ()
	{
		MGameLogic.soundManager.AnimalAttackSound (AnimalAttackSoundType.Banana);
	}

	void SendSuperNuts ()
	{
		MDataManage.SendBullet (null);
		// From 1 s, one nut every 0.2 s until it is cancelled at 3 s, giving about eleven nuts.
		// Sending is re-enabled at 3.5 s.
		InvokeRepeating ("SendOneSuperNut", 1f, 0.2f);
		Invoke ("EndSendSuperNuts", 3f);
		Invoke ("ActualAttack", 3.5f);
	}

	void SendOneSuperNut ()
	{
		SpawnPool MZombiesPool = PoolManager.Pools ["Zombies"];	
		Transform spawnNutTran = MZombiesPool.Spawn (MZombiesPool.prefabs ["superNut"], TransformSendBullet.position, TransformSendBullet.rotation);	
		spawnNutTran.localScale = new Vector3(0.003f, 0.003f, 0.003f);
		NutBullet spawnNutBullet = spawnNutTran.GetComponent<NutBullet> ();	
		spawnNutBullet.Shotter = (MBatteryType == BatteryType.Player1) ? NutBullet.SendPlayer.Player1 : NutBullet.SendPlayer.Player2;	
		spawnNutBullet.MBatteryAction = this;	
		spawnNutBullet.StartNut ();	
		// IsSuper is set after StartNut here, the reverse of SendNut.
		spawnNutBullet.IsSuper = true;	
		MGameLogic.soundManager.AnimalAttackSound (AnimalAttackSoundType.Nut);
	}

	void EndSendSuperNuts ()
	{
		CancelInvoke ("SendOneSuperNut");
	}

	void SendSuperStones ()
	{
		MDataManage.SendBullet (null);
		// The bear sequence starts 1 s after the shot.
		Invoke ("SuperBearAttack", 1f);
	}

	void SendSuperBananaBullet ()
	{
		Debug.Log ("send loinBullet");
		Transform spawnBananaTran = pool.Spawn (superBananaBullet.transform, TransformSendBullet.position, TransformSendBullet.rotation);	
		spawnBananaTran.localScale = Vector3.zero;
		BananaBullet spawnBananaBullet = spawnBananaTran.GetComponent<BananaBullet> ();	
		spawnBananaBullet.Shotter = (MBatteryType == BatteryType.Player1) ? BananaBullet.SendPlayer.Player1 : BananaBullet.SendPlayer.Player2;	
		spawnBananaBullet.MBatteryAction = this;
		MDataManage.SendBullet (spawnBananaTran);
		// Sending reopens 4 s after the super banana, independent of its flight.
		Invoke ("ActualAttack", 4f);
	}
	
	void ActualAttack ()
	{
		isCanBeSend = true;
		MDataManage.LionToOther ();
	}
	
	void SuperBearAttackAction ()
	{
		bool isPlayer1 = (MBatteryType == BatteryType.Player1) ? true : false;
		MGameLogic.AttackAllZombie (isPlayer1);
	}

	void SuperBearAttack ()
	{
		MGameLogic.PlayEffect (EffectType.SuperBear);
		// Relative to this call, every zombie is hit each 0.5 s from 1 s until the cancel at 2 s.
		// Sounds repeat every 0.3 s until 4 s.
		InvokeRepeating ("SuperBearAttackAction", 1f, 0.5f);
		InvokeRepeating ("SuperRocketSound",1f,0.3f);
		Invoke ("EndBearSuperAttack", 2f);
		Invoke ("EndSuperRocketSound",4f );
	}

	void EndBearSuperAttack ()
	{
		CancelInvoke ("SuperBearAttackAction");
		// Ending the hits also re-enables sending through ActualAttack.
		ActualAttack ();
	}
	
	public void SuperRocketSound ()
	{
		// Each tick plays the bomb sound five times.
		for(int i=0;i<5;i++)
		{
			MGameLogic.soundManager.EffectSound(EffectSoundType.BearSuperRocketBomb);
		}
	}
	
	public void EndSuperRocketSound ()
	{
		CancelInvoke("SuperRocketSound");
	}

	void AnimationAttack ()
	{
		MDataManage.SendBullet (null);
		Debug.Log ("lion attack bullet animation");
	}

	void OnEnable ()
	{
		// On the first enable the pool is still null, because OnEnable runs before Start. Later
		// enables toggle the pool object off and on.
		if (pool) {
			pool.gameObject.SetActive (false);	
			pool.gameObject.SetActive (true);
		}
	}

	void CreatePools ()
	{
		pool = PoolManager.Pools.Create (poolName);	
		// Parenting the group makes spawned bullets move with this battery.
		pool.group.parent = transform;
		pool.transform.localScale = new Vector3(1,1,1);
	}

	void OnDisable ()
	{
	}
	
	public void DestroySpawn (Transform spawnTran)
	{
		// Bullets that finish their flight call this to return to the pool.
		if (pool) {	
			pool.Despawn (spawnTran);	
		}
	}
	
	public void GotDamage(DamageInfo info)
	{
		switch(info.debuffType)
		{
			case DebuffType.Empty:
				break;
			case DebuffType.ReduceHitRate:
				buffControl.PlayBloodSpark();
				MGameLogic.soundManager.HittedSound(HittedSoundType.AnimalHitted);
				SetReduceHitRate();
				break;
			case DebuffType.ReduceHitRateAndBulletSpeed:
				break;
			case DebuffType.ReduceMoney:
				// Passes -20 with 1 for Player1 and -1 for Player2.
				MGameLogic.AddGoldFormCoinPos((MBatteryType == BatteryType.Player1)?1:-1, -20);
				MGameLogic.ShowReduceCoin((MBatteryType == BatteryType.Player1)?1:-1, -20);
				buffControl.PlayBloodSpark();
				MGameLogic.soundManager.HittedSound(HittedSoundType.AnimalHitted);
				break;
		}
	}

	void SetReduceHitRate ()
	{				
		if (MBatteryType == BatteryType.Player1) {
			cardManager.doReduceHitRatePlayer1();
		} else {
			cardManager.doReduceHitRatePlayer2();
		}
	}
}
