/// <summary>
/// Base for walking, biting and damageable bodies. Subclasses must walk, pause, animate and take
/// damage, while the defaults do nothing on a bite and report that the body cannot be bitten or use
/// an active skill.
/// </summary>
public abstract class LifeBody : UnityEngine.MonoBehaviour {
	public abstract void WalkOneStep();
	
	public abstract void PauseOneStep();

	public virtual void BeingBite(){

	}

	public abstract void PlayAni(AniType t);

	public abstract bool GotDamage(DamageInfo di,bool isSendBullet=false,bool isKilledByZombie=false,BulletType bt = BulletType.Nut);

	public virtual bool CanBeBite(){
		return false;
	}

	//僵尸也可能会带技能
	public virtual bool CanDoActiveSkill(){
		return false;
	}
}
