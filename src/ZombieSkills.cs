/*
 * Action and skill components behind a zombie. Citizen and Boy get NormalZombie; other types get
 * ActiveZombie, which starts its skill through BeginCheckActiveSkill. Each skill runs on Unity
 * Invoke timers: a periodic check calls a step method that sets an in-progress flag and schedules
 * its own end, FrozenZombie cancels pending steps, DisActive cancels every pending Invoke, and
 * ReActive clears the flag and calls CheckActiveSkill again. Two small trigger scripts complete
 * it: a cook's pan bounces animal bullets off, and the city manager's cube runs the melee check.
 */
using UnityEngine;

public class ActiveZombie : ZombieAction{
	
	public void BeginCheckActiveSkill() {
		zombieSkill.CheckActiveSkill();
	}
	
	public override bool CanShoot() {
		// Uses & rather than &&, so both checks always run; the result needs both to be true.
		return normalAction.CanShoot() & base.CanShoot();
	}
	
	public void PauseWalk() {
		base.PauseWalk();
	}
	
	public void RestartWalk() {
		base.RestartWalk();
	}
}

public class NormalZombie : ZombieAction{}

//主动技能
public class ShootSkill : ZombieSkill {

	public bool inShoot = false;

	private float shootLength = 0.5f;//发射子弹后硬直时间
	
	private float checkShootInterval = 10;
	
	private int beinCheckShootTime = 5;

	public override void CheckActiveSkill ()
	{
		BeginShootLoop();
	}
	
	/// <summary>
	/// Drops a pending ShootEnded and clears inShoot, so walking is not restarted mid-freeze;
	/// EndFrozen restarts it.
	/// </summary>
	public override void FrozenZombie() {
		if(IsInvoking("ShootEnded")) {
			CancelInvoke("ShootEnded");
			inShoot = false;
		}
	}
	
	/// <summary>
	/// First check after 5 s, then every 10 s; a check fires only when the action allows shooting
	/// and no shot is in progress.
	/// </summary>
	public void BeginShootLoop() {
		InvokeRepeating("ShootLoop", beinCheckShootTime, checkShootInterval);
	}
	
	private void ShootLoop() {
		if(CanShoot()) {
			Shoot();
		}
	}
	
	public bool CanShoot() {
		return zombieAction.CanShoot() & !inShoot;
	}
	
	/// <summary>
	/// Walking pauses for 0.5 s around the shot; the knife itself appears 0.5 s later through
	/// Zombie.ZombieShoot.
	/// </summary>
	public void Shoot() {
		inShoot = true;
		//瞬间产生硬直
		zombieAction.PauseWalk();
		zombie.ZombieShoot();
		Invoke("ShootEnded", shootLength);
	}	
	
	public void ShootEnded() {
		zombieAction.RestartWalk();
		inShoot = false;
	}
	
	public override void DisActive(){
		CancelInvoke();
	}
	
	public override void ReActive() {
		inShoot = false;
		CheckActiveSkill();
	}
}

public class MeleeSkill : ZombieSkill {
	
	private bool inMeleeSkill = false;
	
	private float prepareMeleeSkillLength = 1.2f;//格斗技能前伴随动画长度
	
	private float meleeSkillLength = 0.5f;//格斗技能有效时间长度；
	
	private float checkMeleeSkillInterval = 5;
	
	/// <summary>
	/// Delay before the first MeleeLoop; EndGeezerRampage sets it to 0, so the loop starts at once
	/// and then repeats every 5 s.
	/// </summary>
	private float beginCheckMeleeSkillTime = 15;
	
	public override void CheckActiveSkill ()
	{
		// City Manager has no wind-up and a longer active time. It has no timer loop; its checks
		// come only from its trigger cube.
		if(zombieType == ZombieType.CityManager) {
			prepareMeleeSkillLength = 0;
			meleeSkillLength = 0.8f;
		}
	}
	
	public override void FrozenZombie() {
		if(IsInvoking("EndMeleeSkill")) {
			CancelInvoke("EndMeleeSkill");
			CancelInvoke("MeleeSkillStep2");
			inMeleeSkill = false;
		}
		if(IsInvoking("CityManagerAttack")) {
			CancelInvoke("CityManagerAttack");
		}
	}
	
	private void BeginMeleeSkillLoop(){
		InvokeRepeating("MeleeLoop", beginCheckMeleeSkillTime, checkMeleeSkillInterval);
	}
	
	public void MeleeLoop() {
		if(CanDoMeleeSkill()) {
			DoMeleeSkill();
		}
	}
	
	private bool CanDoMeleeSkill() {
		bool canDoMeleeSkill = zombie.CanDoActiveSkill() & !inMeleeSkill;
		zombie.perk.RemovePerk(PerkType.BiteHuman);
		return canDoMeleeSkill;
	}
	
	/// <summary>
	/// Geezer: wind-up animation now, the hit at 1.2 s and the end at 1.7 s (0.5 + 1.2).
	/// CityManager, whose wind-up CheckActiveSkill set to 0: the attack at 0.4 s and the end at 0.8
	/// s. Walking stays paused until EndMeleeSkill.
	/// </summary>
	private void DoMeleeSkill() {
		inMeleeSkill = true;
		zombieAction.PauseWalk();

		if(zombieType == ZombieType.Geezer) {
			MeleeSkillStep1();
			Invoke("MeleeSkillStep2", prepareMeleeSkillLength);
		}
		else if(zombieType == ZombieType.CityManager) {
			CityManagerAttackAction();
		}
		Invoke("EndMeleeSkill", meleeSkillLength + prepareMeleeSkillLength);
	}
	
	/// <summary>
	/// One-time geezer rampage called from Zombie.GotDamage: pauses walking, plays the rampage
	/// animation, drops BiteHuman and passes 3 to the speed change; after 1.8 s walking restarts
	/// and the melee loop begins.
	/// </summary>
	public override void GeezerFirstRampage() {
		zombieAction.PauseWalk();
		zombie.PlayAni(AniType.GeezerRampageAni);
		zombie.perk.RemovePerk(PerkType.BiteHuman);

		zombie.ChangeWalkAndAniSpeed(3);
		Invoke("EndGeezerRampage", 1.8f);
	}
	
	public void EndGeezerRampage() {
		zombie.RestartWalk();
		
		beginCheckMeleeSkillTime = 0;
		BeginMeleeSkillLoop();
	}
	
	private void MeleeSkillStep1() {
		if(zombie.CanDoActiveSkill()) {
			zombie.PlayAni(AniType.GeezerPrepareFightAni);
			zombie.gl.soundManager.ZombieAttackSound(ZombieAttackSoundType.GeezerBoxing01);
		}
	}
                                         
	private void MeleeSkillStep2() {
		if(zombie.CanDoActiveSkill()) {
			zombie.PlayAni(AniType.GeezerFightAni);
			zombie.gl.soundManager.ZombieAttackSound(ZombieAttackSoundType.GeezerBoxing02);
		}
		zombie.ZombieMeleeSkill();
	}
	
	private void CityManagerAttackAction() {
		zombieAction.PauseWalk();
		
		zombie.PlayAni(AniType.cityManagerAttack);
		zombie.perk.RemovePerk(PerkType.BiteHuman);

		Invoke("CityManagerAttack", 0.4f);
	}
	
	private void CityManagerAttack() {
		zombie.perk.OneSuperFight();
		zombie.effect.ShowEffect(EffectType.CityManagerAttack, true);
	}
	
	/// <summary>
	/// BiteHuman returns only when the zombie can act; otherwise EndFrozen or EndBiteBarrier
	/// restores it later.
	/// </summary>
	private void EndMeleeSkill() {
		zombieAction.RestartWalk();
		
		if(zombie.CanDoActiveSkill()) {
			zombie.perk.AddPerk(PerkType.BiteHuman);
		}
		
		inMeleeSkill = false;
	}
	
	public override void DisActive() {
		CancelInvoke();
	}
	
	public override void ReActive() {
		inMeleeSkill = false;
		CheckActiveSkill();
	}
}

public class EnhanceSkill : ZombieSkill {

	private bool inEnhanceSkill = false;
	
	private float enhanceSkillLengthForClerk = 5.3f;
	
	private float enhanceSkillLengthForSwimmer = 1.5f;
	
	private int checkEnhanceSkillInterval = 15;
	
	private int enchanceSkillStartCheckTime = 5;
	
	private int enhanceEffectLastTimeForClerk = 5;
	
	private int enhanceEffectLastTimeForSwimmer = 10;
	
	private float transitionLength = 2.5f;

	public override void CheckActiveSkill ()
	{
		BeginEnhanceSkillLoop();
	}
	
	public override void FrozenZombie() {
		// While the zombie is in its wind-up, only the pending Enhance is cancelled. Once it is in
		// the effect phase, the skill, with its pending end animation, is ended right away.
		if(IsInvoking("Enhance")) {//游泳技能了冰封后中止后续的动作
			CancelInvoke("Enhance");
		}
		else if(IsInvoking("EndEnhanceSkill")) {
			CancelInvoke("EndEnhanceSkill");
			CancelInvoke("DoTransitionAction");
			EndEnhanceSkill();
		}
		CancelInvoke("ShowSwimmerSpark");
	}
	
	/// <summary>
	/// Random.Range with ints excludes the upper bound, so the first check comes after 5 to 9 s,
	/// then every 15 s.
	/// </summary>
	private void BeginEnhanceSkillLoop() {
		int time = Random.Range(enchanceSkillStartCheckTime, enchanceSkillStartCheckTime * 2);
		InvokeRepeating("EnhanceLoop", time, checkEnhanceSkillInterval);
	}
	
	private void EndEnhanceSkillLoop() {
		CancelInvoke("EnhanceLoop");
	}
	
	private void EnhanceLoop() {
		if(CanDoEnhanceSkill()) {
			DoEnhanceSkill(); 
		}
	}
	
	private bool CanDoEnhanceSkill() {
		return zombie.CanDoActiveSkill() & !inEnhanceSkill;
	}
	
	/// <summary>
	/// Stops the loop while the skill runs; EndEnhanceSkill restarts it through CheckActiveSkill
	/// with a fresh random delay. Clerk: paused wind-up, Enhance at 5.3 s, end at 10.3 s. Swimmer:
	/// keeps walking, Enhance at 1.5 s, end-of-swim animation at 9 s (1.5 + 10 - 2.5), end at 11.5
	/// s.
	/// </summary>
	private void DoEnhanceSkill() {
		inEnhanceSkill = true;
		DoEnhanceSkillAction();
		
		float skillLength = 0;
		int effectTime = 0;
		
		if(zombieType == ZombieType.Clerk) {
			zombieAction.PauseWalk();
			skillLength = enhanceSkillLengthForClerk;
			effectTime = enhanceEffectLastTimeForClerk;
		}
		else if(zombieType == ZombieType.Swimmer) {
			skillLength = enhanceSkillLengthForSwimmer;
			effectTime = enhanceEffectLastTimeForSwimmer;
		}
		
		Invoke("Enhance", skillLength);
		
		if(zombieType == ZombieType.Swimmer) {
			Invoke("DoTransitionAction", skillLength + effectTime - transitionLength);
		}
		
		Invoke("EndEnhanceSkill", skillLength + effectTime);
		
		EndEnhanceSkillLoop();
	}
	
	private void DoEnhanceSkillAction() {
		zombie.DoEnhanceAction();
		
		if(zombieType == ZombieType.Swimmer) {
			Invoke("ShowSwimmerSpark", 0.8f);
		}
	}
	
	private void ShowSwimmerSpark() {
		zombie.effect.ShowEffect(EffectType.SwimmerDust, true);
		zombie.gl.soundManager.ZombieSkill(ZombieSkillSoundType.SwimmerDive);
	}
	
	private void Enhance() {
		zombie.Enhance();
		
		if(zombieType == ZombieType.Clerk) {
			zombieAction.RestartWalk();
		}
	}

	private void DoTransitionAction() {
		EndSwimAni();
	}
	
	private void EndEnhanceSkill() {
		inEnhanceSkill = false;
		zombie.EndEnhance();
		CheckActiveSkill();
	}
	
	private void EndSwimAni() {
		zombie.PlayAni(AniType.EndSwimAni);
	}
	
	public override void DisActive(){
		CancelInvoke();
	}
	
	public override void ReActive() {
		inEnhanceSkill = false;
		CheckActiveSkill();
	}
}


public class PanForCook : MonoBehaviour {
	
	/// <summary>
	/// Any collider tagged animalBullet that enters the pan is bounced off; it must carry a Bullet
	/// component.
	/// </summary>
	private void OnTriggerEnter(Collider other) {
		if(other.tag == "animalBullet") {
			Bullet b = other.GetComponent<Bullet>();
			b.BounceOff();
		}
	}

}

public class CityManagerTriggerCube : MonoBehaviour {
	
	public GameObject parent;
	public MeleeSkill melee;
	
	/// <summary>
	/// Ignores the city manager's own object. A zombie or human entering runs MeleeLoop, whose
	/// in-progress flag keeps overlapping entries from starting a second attack; the parent must
	/// carry a MeleeSkill, which is fetched on first use.
	/// </summary>
	private void OnTriggerEnter(Collider other) {
		
		if(other.gameObject != parent) {
			if(other.tag == "zombie" || other.tag == "human") {
				if(!melee) {
					melee = parent.GetComponent<MeleeSkill>();
				}
				melee.MeleeLoop();
			}
		}
	}
}
