/*
 * Models a human walker that GameLogic sets up with a NormalZombie action for movement. A bite
 * plays the bite animation and fades its colour, hides it at 4.6 s, and at 5 s spawns a zombie in
 * its place. A shot, a bite or crossing the win line ends in DestroyHuman, which unregisters it
 * from humanManager and destroys it 3 s later. A rescue only stops it and hands it to GameLogic.
 */
using UnityEngine;

public class Human : LifeBody {
	//json文件的type匹配
	public ZombieType zombieType;
	public float walkSpeed;
	public AniControl ac;
	ZombieAction zombieAction;
	[SerializeField]
	bool isDead=false;
	public GameLogic gl;
	public EffectControls effect;

	public GameObject colliderObj;

	BiteEffects biteEffect;

	public HumanType humanType;

	public int parryChance = 50;
	
	public void InitFromGameLogic(GameLogic tgl){
		gl = tgl;
		// The configured speed is scaled by 0.02 here, so a second call would scale it again.
		walkSpeed = walkSpeed * 0.02f;
		ac.InitFromZombieType(zombieType,this);
		zombieAction = gameObject.AddComponent<NormalZombie>();
		zombieAction.InitFormZombieTypeAndSpeed(zombieType,this,walkSpeed,false,0,0);
		effect.Init(ZombieType.human);
		biteEffect = GetComponent<BiteEffects>();
		WalkOneStep();
	}
	
	public override void WalkOneStep(){
		zombieAction.WalkOneStep();
	}
	
	public override void PauseOneStep(){
		print("pause??");
		zombieAction.PauseOneStep();
	}
	
	public void RevertWalkDirection(){
		zombieAction.normalAction.RevertWalkDirection();
	}

	public override void PlayAni (AniType at)
	{
		ac.PlayAni(at);
	}

	public override void BeingBite ()
	{
		if(!isDead){
			zombieAction.PauseWalk();
			isDead = true;
			ac.PlayAni(AniType.BeingBiteAni);
			DeadMode();
			Invoke("DeadEffect",4.6f);
			Invoke("BiteToDeath",5.0f);
			biteEffect.BeginFadeColor();
		}
	}

	public void DeadMode(){
		gameObject.tag = "Untagged";
	}

	void DeadEffect(){
		// Scaling to zero hides the body while the turning effect plays.
		transform.localScale = Vector3.zero;
		effect.ShowEffect(EffectType.humanChangeToZombie,true);
	}

	void BiteToDeath(){
		// Grandfather turns into Citizen, Clerk and Nurse keep their type, and every other human
		// turns into Boy.
		ZombieType zt = ZombieType.Boy;
		if(humanType == HumanType.Grandfather){
			zt = ZombieType.Citizen;
		}else if(humanType == HumanType.Clerk){
			zt = ZombieType.Clerk;
		}else if(humanType == HumanType.Nurse){
			zt = ZombieType.Nurse;
		}
		gl.HumanDead(true,true);
		WidgetsManager.ShowCoinInfo(transform.position,-10);
		gl.SpawnZombieAtPos(transform.position,zt);
		DestroyHuman();
	}

	public void CrossWinLine(){
		if(!isDead){
			gl.HumanCrossWinLineAndAddCoinToPlayer();
			DestroyHuman();
		}
	}

	public void RescueByGorilla(){
		gl.HumanCrossWinLineAndAddCoinToPlayer();
	}

	public void Rescue(){
		if(!isDead){
			DeadMode();
			isDead = true;
			zombieAction.PauseWalk();
			ac.PauseAllAni();
			gl.ResceOneHuman(transform);
		}
	}

	public void DestroyHuman(){
		gl.humanManager.RemoveObserver(this);
		isDead = true;
		zombieAction.PauseWalk();
		ac.PlayAni(AniType.DeadAni);
		Destroy(gameObject,3);
	}

	public override bool GotDamage (DamageInfo di, bool isSendBullet, bool isKilledByZombie, BulletType bt)
	{
		// Reports whether this hit killed.
		bool killed = false;
		// A hit lands only on a living human that also fails its parry roll.
		if(!this.isDead && CanBeHited(di.hitRate)){
			//火砸的动画 闪动
			if(bt == BulletType.Banana){
				effect.ShowEffect(EffectType.BananaAttack,true);
				gl.soundManager.HittedSound(HittedSoundType.HitByBanana);
			}
			gl.HumanDead(false,di.fromBottomPlayer);
			WidgetsManager.ShowCoinInfo(transform.position,-20);
			DestroyHuman();
			killed = true;
		}
		return killed;
	}

	public override bool CanBeBite ()
	{
		bool result = false;
		if(!isDead){
			result = true;
		}
		return result;
	}

	public bool CanBeHited(int rate){
		bool result = false;
		// A rate of 100 or more always hits and a rate of 0 or less never does, whatever the parry
		// chance.
		if(rate >= 100){
			result = true;
		}else if(rate <= 0){
			result = false;
		}else{
			if(parryChance >= 100){
				result = false;
			}else{
				// Chance is counted out of 10000: rate 80 with parryChance 50 gives 4000, and
				// Range(1,10000) yields 1 to 9999, so about 40%.
				int sucessFulRate = rate*(100-parryChance);
				int randKey = UnityEngine.Random.Range(1,10000);
				if(randKey <= sucessFulRate){
					result = true;
				}
			}
		}
		// Every miss, including rate 0 and full parry, shows the miss effect.
		if(!result){
			effect.ShowEffect(EffectType.miss,true);
		}
		return result;
	}
}
