/*
 * Drives one pooled zombie through its life: spawn, hits, freezing, slowing, barrier biting,
 * skills and death. ZombieStart runs Init on the first use, which adds the action and perk
 * components and finds the shared GameLogic and ZombieManager through the object tagged observer;
 * on later spawns it runs ReActive instead. Damage flows through GotDamage, CanBeHited and
 * LoseOneLife to ZombieDead, which pays the coin reward unless isKilledByZombie is set, plays the
 * death animation and calls DestroyZombie 3 s later to return the object to the Zombies pool.
 * Timed steps use Unity Invoke by method name, so renaming those methods breaks their timers.
 * inSuperMode, inFrozen, bitingBarrier and currentBusy together decide what the zombie may do
 * next.
 */
using UnityEngine;

public class Zombie : LifeBody
{
	
	#region 私有变量
	
	//Components
	private ZombieAction zombieAction;//僵尸的行为库（包括行走，主动技能，被动技能）
	
	/// <summary>
	/// Object tagged observer, looked up once in Init; gl and zombieManager are both read from it.
	/// </summary>
	private GameObject observer;
	
	//僵尸管理器
	private ZombieManager zombieManager;//由observer取得

	#endregion

	#region 公有变量
	
	//foolt refrence
	[HideInInspector]
	public GameLogic gl;
	[HideInInspector]
	public Perks perk;//僵尸的被动技能
	
	public Transform shootPos;
	
	//skill
	public GameObject zombieKnife;
	public GameObject zombieSyringe;
	public GameObject meleeBullet;
	
	//parry chance
	public int maxLife = 1;
	public int parryChance = 0;//被格挡的概率（0到100）
	
	/// <summary>
	/// Reset to maxLife on each spawn; each hit subtracts one, and death happens at zero or below.
	/// </summary>
	public int lifeCount = 0;//重生次数
	
	/// <summary>
	/// Inspector value; Init multiplies it by 0.02 exactly once, so 0.1 becomes 0.002 before it is
	/// handed to the action component.
	/// </summary>
	public float walkSpeed = 0.1f;//移动速度
	
	/// <summary>
	/// Set only by DestroyZombie, so it stays false during the 3 s death animation after
	/// ZombieDead; it keeps DestroyZombie from running twice.
	/// </summary>
	public bool isDead = false;

	/// <summary>
	/// Scale captured at the first Init and restored by ReActive on each spawn; a negative x here
	/// is how CreateShootBullets tells which way the zombie faces.
	/// </summary>
	public Vector3 orgLocalScale;
	
	/// <summary>
	/// Base coin reward, passed through cardManager.doubleReward before payout.
	/// </summary>
	public int worth = 50;
	
	/// <summary>
	/// While true, GotDamage returns false, LoseOneLife takes no life and ZombieDead does nothing;
	/// set on spawn and during a swimmer's dive, cleared by ResetSuperMode or EndEnhance.
	/// </summary>
	public bool inSuperMode = true;
	
	public bool inSingleMode = true;
	
	/// <summary>
	/// Guards ZombieManager.RemoveObserver so removal happens once per life; DisActive clears it
	/// for the next spawn.
	/// </summary>
	public bool removedFormObserver = false;
	
	public AniControl ac;

	/// <summary>
	/// Gates the one-time setup in Init and lets OnDespawned skip DisActive on an instance whose
	/// action, perk and effect components were never set up.
	/// </summary>
	private bool hasInited = false;

	//遭遇屏障
	public Transform mouseTrans;
	public bool bitingBarrier = false;//是否正在咬屏障？
	public Barrier barrier;//正在攻击的屏障；
	
	public bool inFrozen = false;

	/// <summary>
	/// Absolute Time.time at which the current freeze ends, 0 when none; a repeated freeze only
	/// moves it later.
	/// </summary>
	public float lastEndFrozenTime = 0;

	//虚弱值
	public float lastSpeedUpValue = 0;

	public bool geezerRampage = false;//老头第一次狂暴
	
	/// <summary>
	/// Death tallies shared by every zombie instance; dieZombieNum increments them and nothing here
	/// resets them.
	/// </summary>
	public static int dieCitizen = 0;
	public static int dieTeacher = 0;
	public static int dieCityManager = 0;
	public static int dieBoy = 0;
	public static int dieTaxiDriver = 0;
	public static int dieSwimmer = 0; 
	
	public static int dieByLion = 0;
	
	public ZombieType zombieType;
	
	public EffectControls effect;

	public GameObject colliderObj;
	public GameObject cityManagerTriggerObj;

	public GameObject taxiTriggerObj;

	public TaxiControl taxiControl;
	
	public bool currentBusy = false;//是否正在执行主动技能
	#endregion

	#region 公有函数
	void OnDespawned () {
		if(hasInited) {
			DisActive();
		}
	}

	void OnSpawned(){
	}

	/// <summary>
	/// Tears down a life: cancels the pending dead-zone retry, hides the collider object and stops
	/// the action, perk, animation and effect components. effect.DisActive receives inFrozen before
	/// the flag is cleared; clearing it first would always pass false.
	/// </summary>
	public void DisActive() {
		
		CancelInvoke("MeetDeadZone");
		colliderObj.SetActive(false);
		
		zombieAction.DisActive();
		perk.DisActive();
		ac.DisActive();
		
		effect.Disactive();
		effect.DisActive(inFrozen);
		
		inFrozen = false;
		
		removedFormObserver = false;
		
		currentBusy = false;
	}
	
	//单个激活
	public void ReActive(bool specifyPos = false, float x = 0, float y = 0) {
		if(zombieType == ZombieType.TaxiDriver) {
			taxiControl.Restart();
		}

		lifeCount = maxLife;
		inFrozen = false;
		geezerRampage = false;

		lastEndFrozenTime = 0;
		lastSpeedUpValue = 0;

		base.gameObject.SetActive(true);
		
		ResetLocalScale();
		
		zombieManager.RegisterObserver(this);
		
		zombieAction.ReActive(specifyPos, x, y);
		
		perk.ReActive();
		
		ac.RecoverWalkAniSpeed();

		inSuperMode = true;

		isDead = false;
		
		ac.ReActive();
		
		bitingBarrier = false;

		if(zombieType == ZombieType.TaxiDriver) {
			effect.ChangeTaxiSmokeDirection();
		}
		
		Invoke("ResetSuperMode", 0.5f);
		
		colliderObj.SetActive(true);
		
		effect.Reactive();
		
		BeginRandomShout();
		
		EndShout();
	}


	private void ResetLocalScale()
	{
		base.transform.localScale = orgLocalScale;
	}
	
	//第一次使用的时候初始化
	public void Init(bool specifyPos = false, float x = 0, float y = 0) {
		
		if(!hasInited) {
			
			hasInited = true;
			
			walkSpeed *= 0.02f;
			
			//记录初始化尺寸
			orgLocalScale = base.transform.localScale;

			if(zombieType == ZombieType.TaxiDriver) {
				taxiControl.Init();
			}
			
			ac.InitFromZombieType(zombieType, this);
			
			InitFromZombieType(zombieType, specifyPos, x, y);
			
			lifeCount = maxLife;
			
			inSuperMode = true;
	
			observer = GameObject.FindGameObjectWithTag("observer");
			
			gl = observer.GetComponent<GameLogic>();
			
			zombieManager = observer.GetComponent<ZombieManager>();
			
			zombieManager.RegisterObserver(this);
			
			Invoke("ResetSuperMode", 2f);
			
			isDead = false;
			
			lastEndFrozenTime = 0;
			
			effect = base.GetComponentInChildren<EffectControls>();
			
			effect.Init(zombieType);

			if(zombieType == ZombieType.TaxiDriver) {
				effect.ChangeTaxiSmokeDirection();
				taxiControl.Init();
			}

			BeginRandomShout();
        }
	}
	
	//总游戏开始都时候启动
	public void ZombieStart(bool specifyPos = false, float x = 0, float y = 0) {
		
		if(!hasInited) { 
			Init(specifyPos, x, y);
		}
		else {
			ReActive(specifyPos, x, y);
		}
		
		if(zombieType == ZombieType.CityManager) {//当僵尸为市长时，打开攻击圈
			Invoke("EnableCityManagerTrigger", 1);
		}
	}
	
	public void ResetSuperMode() {
		inSuperMode = false;
	}
	
	/// <summary>
	/// Citizen and Boy get a plain NormalZombie action; every other type gets ActiveZombie. Each
	/// call adds new action and Perks components, so it must run only once, as it does from Init.
	/// </summary>
	public void InitFromZombieType(ZombieType zt, bool specifyPos = false, float x = 0, float y = 0) {
		
		if(zt == ZombieType.Citizen || zt == ZombieType.Boy) {
			zombieAction = gameObject.AddComponent<NormalZombie>();
		}
		else {
			zombieAction = gameObject.AddComponent<ActiveZombie>();
		}
		
		zombieAction.InitFormZombieTypeAndSpeed(zt, this, walkSpeed, specifyPos, x, y);

		perk = gameObject.AddComponent<Perks>();
		
		perk.InitFromZombieType(zt, this);
		
	}

	private void EnableCityManagerTrigger() {
		cityManagerTriggerObj.SetActive(true);
	}

	//当射中僵尸的时候，僵尸的响应
	public bool CanBeHited(int rate) {
		bool canBeHitted = false;
		if(rate >= 100) {
			canBeHitted = true;
		}
		else if(rate <= 0) {
			BatteryAction.noBeSet++;
			BatteryAction.beSet = 0;
			canBeHitted = false;
		}
		else {
			if(parryChance >= 100) {
				BatteryAction.noBeSet++;
				BatteryAction.beSet = 0;
				canBeHitted = false;
			}
			else {
				int real = rate - parryChance;
				int result = Random.Range(1, 100);
				if(result < real) {
					canBeHitted = true;
				}
				else {
					BatteryAction.noBeSet++;
					BatteryAction.beSet = 0;
				}
			}
		}
		
		if(!canBeHitted && !isDead) {
			effect.ShowEffect(EffectType.miss, true);
		}
		
		return canBeHitted;

	}


	//被击中,DamageInfo中传有判伤信息，rate是4种判定中的哪一种，filpRate指定是否被格挡，isSendButtet指示是否掉血钱
	public override bool GotDamage(DamageInfo di, bool isSendButtet, bool isKilledByZombie = false, BulletType bt = BulletType.Nut)
	{		
		bool isEffect = false;
		if(inSuperMode) {
			return false;
		}
		
		if(lifeCount > 0) {
			//hitedRate代表被那种子弹击中，filpRate代表被击中后是否被挡下来
			if(CanBeHited(di.hitRate)) {
				LoseOneLife(di.fromBottomPlayer, isSendButtet, isKilledByZombie);
				isEffect = true;
				if(zombieType == ZombieType.TaxiDriver) {
					gl.soundManager.HittedSound(HittedSoundType.TaxiHitted);
				}
				
				switch(di.debuffType) {
				case DebuffType.Empty:
					break;
				case DebuffType.Deadly:
					// Deadly removes all remaining lives after the first one is taken. With 3
					// lives, 1 goes first and then the 2 left, so ZombieDead is reached once; if
					// the first call already killed it, the second returns early at zero.
					LoseOneLife(di.fromBottomPlayer, isSendButtet, isKilledByZombie, lifeCount);
					break;
				default: 
					break;
				}
				
				if(bt == BulletType.Banana) {
					effect.ShowEffect(EffectType.BananaAttack, true);
					gl.soundManager.HittedSound(HittedSoundType.HitByBanana);
				}
				
			}

			if(zombieType == ZombieType.Geezer && !geezerRampage) {
				if(lifeCount <= 0) {
					return isEffect;
				}
				
				if(CanDoActiveSkill()){
					isEffect = true;
					geezerRampage = true;
					zombieAction.zombieSkill.GeezerFirstRampage();
				}
			}
		}
		return isEffect;
	}


	/// <summary>
	/// Returns early when no life is left and subtracts loseLifeCount only when not immune.
	/// Reaching zero or below calls ZombieDead, and a kill from a sent bullet zeroes
	/// BatteryAction.noBeSet and increments beSet; a hit that leaves lives does the reverse.
	/// DoFallParts runs after every life lost, fatal or not.
	/// </summary>
	public void LoseOneLife(bool isFromBottonPlayer = true, bool isSendBullet = false, bool isKilledByZombie = false, int loseLifeCount = 1){

		zombieManager.isDieByLion = false;
		
		if(lifeCount <= 0) {
			Debug.Log("this one already dead....................");
			return;
		}
		
		if(!inSuperMode) {
			lifeCount -= loseLifeCount;
			
			if(lifeCount <= 0) {
				if(isSendBullet) {
					BatteryAction.noBeSet = 0;
					BatteryAction.beSet++;
				}
				ZombieDead(isFromBottonPlayer, zombieManager.isDieByLion, isKilledByZombie);
			}
			else {
				BatteryAction.noBeSet++;
				BatteryAction.beSet = 0;
			}

			DoFallParts();
        }
	}
	
	/// <summary>
	/// Chooses taxi parts by the lives left after a hit: 3 calls ForwardOff, 2 WheelOff, 1 HeadOff
	/// and 0 BodyOff; other counts and other types do nothing.
	/// </summary>
	public void DoFallParts() {
		switch(zombieType) {
			case ZombieType.TaxiDriver:
				if(lifeCount == 3) {
					taxiControl.ForwardOff();
				}
				else if(lifeCount == 2) {
					taxiControl.WheelOff();
				}
				else if(lifeCount == 1) {
					taxiControl.HeadOff();
				}
				else if(lifeCount == 0) {
					taxiControl.BodyOff();
				}
				break;
			default:
				break;
		}
	}


	/// <summary>
	/// Bumps the static tally for Boy, CityManager, Swimmer, TaxiDriver and Citizen; other types
	/// are not counted.
	/// </summary>
	public void dieZombieNum() {
		switch(zombieType) {
			case ZombieType.Boy: {
				dieBoy++;
				break;
			}
			case ZombieType.CityManager: {
				dieCityManager++;
				break;
			}
			case ZombieType.Swimmer: {
				dieSwimmer++;
				break;
			}
			case ZombieType.TaxiDriver: {
				dieTaxiDriver++;
				break;
			}
			case ZombieType.Citizen: {
				dieCitizen++;
				break;
			}
			default:
				break;
		}
	}

	public void ShowDeadEffect() {
		effect.ShowEffect(EffectType.BananaAttack, true);
	}
	
	/// <summary>
	/// The body runs once per life, guarded by removedFormObserver, and not at all while immune.
	/// The zombie is deactivated and its death animation plays for 3 s before DestroyZombie returns
	/// it to the pool.
	/// </summary>
	public void ZombieDead(bool isFromBottonPlayer = true, bool isDieByLion = false, bool isKilledByZombie = false) {
		
		dieZombieNum();

		CancelInvoke("EndFrozen");//取消冰冻结束
		
		if(!removedFormObserver) {
			
			if(inSuperMode) {
				return;
			}
			
			if(!isKilledByZombie){
				//spawn 一个coin飞过去
				KillZombieAndAddCoinToPlayer(isFromBottonPlayer, isDieByLion);
			}
			
			// DisActive comes before the death animation, so movement stops and the collider
			// object is off for the whole 3 s.
			DisActive();

			ac.PlayAni(AniType.DeadAni);
			
			Invoke("DestroyZombie", 3f);
			
			zombieManager.RemoveObserver(this);
			
			removedFormObserver = true;
			
			if(zombieType == ZombieType.CityManager) {
				cityManagerTriggerObj.SetActive(false);
			}
			else if(zombieType == ZombieType.TaxiDriver){
				gl.pool.Spawn(gl.pool.prefabs["effects_baozha"], transform.position, Quaternion.identity);
			}
		}
	}
	
	/// <summary>
	/// Called when the zombie reaches the end line. A TaxiDriver is removed only when
	/// TaxDriverWalk.MeetDeadLine returns true; other types are removed at once.
	/// </summary>
	public void MeetDeadZone() {
		if(!inSuperMode) {
			if(zombieType == ZombieType.TaxiDriver) {
				TaxDriverWalk tdw = GetComponent<TaxDriverWalk>();
				if(tdw.MeetDeadLine()) {
					DestroyZombie();
				}
			}
			else {
				DestroyZombie();
			}    
		}
		else {
			// A zombie that reaches the line while immune (a swimmer's dive, a fresh spawn) is checked
			// again until the immunity ends, so it cannot walk on past the field.
			Invoke("MeetDeadZone", 0.5f);
		}
	}
	
	/// <summary>
	/// Removes the zombie for good: drops cards, leaves ZombieManager if ZombieDead has not already
	/// done so, frees its barrier slot, parks it at (-100, -100, -100) and despawns it to the
	/// Zombies pool. isDead turns later calls, such as a still-pending 3 s call from ZombieDead,
	/// into no-ops.
	/// </summary>
	public void DestroyZombie() {
		if(!isDead) {
			transform.gameObject.GetComponent<dropCard>().dropCards(gl);
			
			if(!removedFormObserver) {
				zombieManager.RemoveObserver(this);
				removedFormObserver = true;
			}
			
			if(bitingBarrier && barrier) {
				barrier.LoseOneZombie(this);
			}
			
			if(zombieType == ZombieType.TaxiDriver) {
				taxiControl.Disactive();
			}
			transform.position = new Vector3(-100,-100,-100);
			PoolManager.Pools["Zombies"].Despawn(this.transform);
			isDead = true;
		}
	}
	
	/// <summary>
	/// worth goes through cardManager.doubleReward, and that single value feeds GameLogic's kill
	/// handler, the floating coin text and the coin flight to the killer's side; the coin sound
	/// follows 0.4 s later.
	/// </summary>
	public void KillZombieAndAddCoinToPlayer(bool isFromBottonPlayer = true, bool isDieByLion = false) {
		//僵尸死亡后声音效果
		Invoke("PlayCoinSound", 0.4f);
		
		int worthValue = gl.cardManager.doubleReward(worth, isFromBottonPlayer);
		
		gl.AnimalKilledZombie(worthValue, zombieType, isFromBottonPlayer, isDieByLion);
		WidgetsManager.ShowCoinInfo(gameObject.transform.position, worthValue);
		gl.CoinFlyToGoal(gameObject.transform.position, worthValue, isFromBottonPlayer);
	}
	
	public void PlayCoinSound() {
		gl.soundManager.EffectSound(EffectSoundType.CoinAppear);
	}
	
	//僵尸是否能进行主动技能 (行走的时候，行走暂停的时候都可以)
	public override bool CanDoActiveSkill() {
		bool canDoActiveSkill = true;
		if(bitingBarrier || perk.inBiteing || inFrozen || lifeCount < 0) {
			canDoActiveSkill = false;
		}
		return canDoActiveSkill;
	}
	
	//僵尸是否能进行攻击屏障的主动技能（行走的时候）
	public bool CanBiteBarrier() {
		return CanDoActiveSkill() && !currentBusy;
	}
	
	public void TakeACab() {
		Debug.Log("TakeACab");
		DestroyZombie();
	}
	
	public void PauseWalk() {
		zombieAction.PauseWalk();
	}
	
	public void RestartWalk() {
		if(!isDead && CanDoActiveSkill()) {
			zombieAction.RestartWalk();
		}
		else {
			Debug.Log("僵尸已死，无法恢复行走");
		}
	}
	
	//冰冻僵尸
	public void FrozenZombie(float frozenTime = 8) {//默认冰冻8秒
		if(!isDead) {
			if(!inFrozen) {
				Debug.Log("FrozeZombie");
				Frozen();
				
				zombieAction.FrozenZombie();
				
				PauseWalk();
				
				PauseAllAni();
				
				lastEndFrozenTime = Time.time + frozenTime;
				Invoke("EndFrozen", frozenTime);
			}
			else {
				
				float endTime = Time.time + frozenTime;
				effect.ShowEffect(EffectType.Frozen, false);
				effect.ShowEffect(EffectType.Frozen, true);
				if(endTime > lastEndFrozenTime) {
					CancelInvoke("EndFrozen");
					lastEndFrozenTime = Time.time + frozenTime;
					Invoke("EndFrozen", frozenTime);
				}
				else {
					Debug.Log("本次僵尸的冻结时间比上次短，以上次为准");
				}
			}
			
			inFrozen = true;
			
		}
	}
	
	private void FrozenPerk() {
		perk.Frozen();
	}
	
	private void EndFrozenPerk() {
		perk.AddPerk(PerkType.BiteHuman);
	}
	
	private void Frozen() {
		effect.ShowEffect(EffectType.Frozen, true);
		FrozenPerk();
	}
	
	/// <summary>
	/// Runs only while lives remain. BiteHuman comes back and inFrozen clears before anything
	/// resumes, because RestartWalk checks CanDoActiveSkill, which refuses while frozen. A zombie
	/// still biting resumes its attack animation while the barrier reference holds, and otherwise
	/// ends the bite.
	/// </summary>
	private void EndFrozen() {
		if(lifeCount > 0) {
			
			lastEndFrozenTime = 0;
			
			EndFrozenPerk();
			
			inFrozen = false;
			
			effect.ShowEffect(EffectType.IceBroken, true);
			if(zombieType == ZombieType.TaxiDriver) {//解冻之后，需要再次播放启动动画
				ac.PlayAnimation();
			}
			
			if(bitingBarrier) {
				if(barrier) {
					ac.PlayAni(AniType.AttackAni);
				}
				else {
					EndBiteBarrier();
				}
			}
			else {
				RestartWalk();
			}
		}
	}
	
	public override void WalkOneStep() {
		zombieAction.WalkOneStep();
	}
	
	public override void PauseOneStep() {
		zombieAction.PauseOneStep();
	}
	
	//遭遇屏障
	public void EncountABarrier(Barrier br) {
		if(!bitingBarrier) {
			if(CanDoActiveSkill()) {	
				bitingBarrier = true;
				perk.RemovePerk(PerkType.BiteHuman);
				//攻击屏障，停止移动
				barrier = br;
				PauseWalk();
				
				ac.PlayAni(AniType.AttackAni);
			}
		}
	}
	
	/// <summary>
	/// bitingBarrier is cleared before RestartWalk, which would otherwise refuse through
	/// CanDoActiveSkill.
	/// </summary>
	public void EndBiteBarrier() {
		if(bitingBarrier) {
			barrier = null;
			bitingBarrier = false;
			RestartWalk();
			perk.AddPerk(PerkType.BiteHuman);
		}
	}
	
	/// <summary>
	/// Plays the shoot animation; the sound and the knife both follow 0.5 s later.
	/// </summary>
	public void ZombieShoot() {
		DoShootAction();
		
		Invoke("CreateShootBullets", 0.5f);
	}
	
	public void DoShootAction() {
	
		ac.PlayAni(AniType.ShootAni);
		
		Invoke("PlayShootSound", 0.5f);
	}
	
	public void PlayShootSound() {
		gl.soundManager.ZombieAttackSound(ZombieAttackSoundType.CookKnife);
	}
	
	/// <summary>
	/// The knife is mirrored and its spin reversed when the zombie's x scale is negative. In single
	/// mode InitAndFire always gets true.
	/// </summary>
	public void CreateShootBullets() {
		
		GameObject bullet = Instantiate(zombieKnife, shootPos.position, Quaternion.identity) as GameObject;
			
		ZombieKnife zk = bullet.GetComponent<ZombieKnife>();
			
		if(transform.localScale.x < 0) {
			Vector3 localScale = bullet.transform.localScale;
		    localScale.x *= -1;
			bullet.transform.localScale = localScale;
			
			zk.ChangeRotateDirection();
		}
		
		if(gl.gameMode == GameMode.SingleMode) {//单人模式下
			zk.InitAndFire(true);
		}
		else {
			// Range(1, 10) gives 1 to 9, so the knife goes to the bottom with 5 of 9 odds.
			int roll = Random.Range(1, 10);
			zk.InitAndFire(roll <= 5);//双人模式下
		}
	}
	
	public void ZombieMeleeSkill() {
		perk.OneFight();
	}

	/// <summary>
	/// Wind-up of the enhance skill, called by EnhanceSkill at its start. Sets currentBusy, which
	/// blocks barrier bites until EndEnhance; the swimmer also loses BiteHuman until then.
	/// </summary>
	public void DoEnhanceAction() {
		if(zombieType == ZombieType.Clerk) {//店员增强技能打开
			RampageAction();
			gl.soundManager.ZombieSkill(ZombieSkillSoundType.ClerkDance);
		}
		else if(zombieType == ZombieType.Swimmer) {
			SwimAction();
			perk.RemovePerk(PerkType.BiteHuman);
		}
		currentBusy = true;
	}
	
	/// <summary>
	/// Effect phase, run after the wind-up delay: Clerk rampages and Swimmer dives, each only if it
	/// can still act.
	/// </summary>
	public void Enhance() {
		if(zombieType == ZombieType.Clerk) {//如果僵尸是店员，则增强技能为狂暴
			if(CanDoActiveSkill()) {
				Rampage();
			}
		}
		else if(zombieType == ZombieType.Swimmer) {
			if(CanDoActiveSkill()) {
				Swim();
			}
		}
		
	}

	/// <summary>
	/// Ends the effect phase: Clerk gets its normal walk and animation speed back; Swimmer leaves
	/// immunity and regains BiteHuman. The walk animation plays only if the zombie can act.
	/// </summary>
	public void EndEnhance(){
		if(zombieType == ZombieType.Clerk) {
			
			zombieAction.RecoverSpeed();
			ac.RecoverWalkAniSpeed();
			
			if(CanDoActiveSkill()) {
				ac.PlayAni(AniType.WalkAni);
			}
			
		}
		else if(zombieType == ZombieType.Swimmer) {
			inSuperMode = false;
			ac.ChangeAniSampling(true);
			if(CanDoActiveSkill()) {
				ac.PlayAni(AniType.WalkAni);
			}
			
			perk.AddPerk(PerkType.BiteHuman);
		}
		currentBusy = false;
	}
	
	//狂暴之前的动作
	public void RampageAction() {
		ac.PlayAni(AniType.EnhanceSkillAni);
	}

	//狂暴
	public void Rampage() {
		zombieAction.SpeedUp(6);
		ac.ChangeWalkAniSpeed(6);
		
		if(CanDoActiveSkill() ){
			ac.PlayAni(AniType.WalkAni);
		}
	}
	//游泳之前的动身
	public void SwimAction() {
		zombieAction.SpeedUp(6);
		gl.soundManager.ZombieSkill(ZombieSkillSoundType.SwimmerJump);
		
		ac.PlayAni(AniType.EnhanceSkillAni);
		ac.DoSwimSampleing = true;
    }
    //游泳
	public void Swim() {
		ac.DoSwimSampleing = false;
		
		zombieAction.RecoverSpeed();
		inSuperMode = true;
		
		ac.PlayAni(AniType.SwimAni);
		
		ac.ChangeAniSampling(false);
		
		zombieAction.normalAction.WalkOneStep();
		zombieAction.normalAction.BeginWalkWithAni(false);
	}
	//行走和动画增速
	public void ChangeWalkAndAniSpeed(float speedUpValue) {
		zombieAction.SpeedUp(speedUpValue);
		ac.ChangeWalkAniSpeed(speedUpValue);
	}
	
	/// <summary>
	/// A new slow cancels any pending EndSlowZombie, so the latest call sets both the rate and the
	/// duration.
	/// </summary>
	public void SlowZombie(float slowRage, float lastTime) {
		if(IsInvoking("EndSlowZombie")) {
			CancelInvoke("EndSlowZombie");
		}
		ChangeWalkAndAniSpeed(slowRage);
		
		effect.ShowEffect(EffectType.slow, true);
		
		if(CanDoActiveSkill()) {
			PauseWalk();
			RestartWalk();
		}
		
		Invoke("EndSlowZombie", lastTime);
	}
	
	public void EndSlowZombie() {
		zombieAction.RecoverSpeed();
		effect.ShowEffect(EffectType.slow, false);
		ac.RecoverWalkAniSpeed();
	}
	
	public void PauseAllAni() {
		ac.PauseAllAni();
	}
	
	public override void PlayAni(AniType at) {
		ac.PlayAni(at);
	}
	
	#endregion
	
	/// <summary>
	/// Only the two mode messages change state; FrozenZombie is accepted and ignored.
	/// </summary>
	public void AcceptMessage(NoticeType nt) {
		switch(nt){
			case NoticeType.ToSingleMode: {
				inSingleMode = true;
				break;
			}
			case NoticeType.ToDoubleMode: {
				inSingleMode = false;
				break;
			}
			case NoticeType.FrozenZombie: {
				break;
			}
			default:
			    break;
		}
	}


	/// <summary>
	/// Schedules one shout 1 s later; EndShout cancels it if it has not fired yet.
	/// </summary>
	private void BeginRandomShout() {
		Invoke("ZombieOneShout", 1);
	}
	
	private void RandomShout() {
		int roll = Random.Range(0, 4);
        if(roll <= 2) {
            ZombieOneShout();
        }
	}
	
	/// <summary>
	/// Picks the shout sound by type; Geezer and Swimmer share Shout3, and types not listed make no
	/// sound.
	/// </summary>
	private void ZombieOneShout() {
        
		switch (zombieType) {
		    case ZombieType.Boy:
            {
			    gl.soundManager.ZombieShout(ZombieShoutSoundType.BoyShout);
			
			    break;
            }
		    case ZombieType.Citizen:
            {
			    gl.soundManager.ZombieShout(ZombieShoutSoundType.Shout0);
			
			    break;
            }
		    case ZombieType.CityManager:
            {
			    gl.soundManager.ZombieShout(ZombieShoutSoundType.CityManagerShout);
			
			    break;
            }
		    case ZombieType.Clerk:
            {
			    gl.soundManager.ZombieShout(ZombieShoutSoundType.Shout1);
			
			    break;
            }
		    case ZombieType.Cook:
            {
			    gl.soundManager.ZombieShout(ZombieShoutSoundType.Shout2);
			
			    break;
            }
		    case ZombieType.Geezer:
            {
			    gl.soundManager.ZombieShout(ZombieShoutSoundType.Shout3);
			
			    break;
            }
		    case ZombieType.Nurse:
            {
			    gl.soundManager.ZombieShout(ZombieShoutSoundType.NurseShout);
			
			    break;
            }
		    case ZombieType.Swimmer:
            {
			    gl.soundManager.ZombieShout(ZombieShoutSoundType.Shout3);
			
			    break;
            }
		    case ZombieType.TaxiDriver:
            {
			    gl.soundManager.ZombieShout(ZombieShoutSoundType.TaxiMotor);
			
			    break;
            }
		}
	}
	
    private void EndShout() {
        
        CancelInvoke("ZombieOneShout");
    }
}
