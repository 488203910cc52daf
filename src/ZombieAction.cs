/*
 * Builds a zombie's movement and skill components on its game object and drives them.
 * InitFormZombieTypeAndSpeed adds a NormalAction subclass and, for some types, a ZombieSkill. It
 * then places the zombie and starts it walking through BornActionWithSpeed. The other methods pass
 * speed, step, pause and deactivation calls on to those components. The speed given at init is
 * kept in currentSpeed, so ReActive can respawn the zombie at that speed after DisActive.
 */
using UnityEngine;

public abstract class ZombieAction : MonoBehaviour {
	
	public NormalAction normalAction;
	public ZombieSkill zombieSkill;
	public ZombieType zombieType;
	public LifeBody zombie;
	
	public float currentSpeed ;
	
	public void InitFormZombieTypeAndSpeed(ZombieType zt , LifeBody zb , float speed , bool specifyPos = false , float x = 0 , float y = 0){
		// Components are added only while normalAction is unset, so an object that is initialised
		// again reuses the components it already has.
		if(!normalAction)
		{
			switch(zt){
			case ZombieType.Citizen:
				normalAction = this.gameObject.AddComponent<NormalWalk>();
				break;
			case ZombieType.Boy:
				normalAction = this.gameObject.AddComponent<NormalWalk>();
				break;
			case ZombieType.CityManager:
				normalAction = this.gameObject.AddComponent<NormalWalk>();
				zombieSkill = this.gameObject.AddComponent<MeleeSkill>();
				break;
			case ZombieType.Clerk:
				normalAction = this.gameObject.AddComponent<NormalWalk>();
				zombieSkill = this.gameObject.AddComponent<EnhanceSkill>();
				break;
			case ZombieType.Cook:
				normalAction = this.gameObject.AddComponent<NormalWalk>();
				zombieSkill = this.gameObject.AddComponent<ShootSkill>();
				break;
			case ZombieType.Geezer:
				normalAction = this.gameObject.AddComponent<NormalWalk>();
				zombieSkill = this.gameObject.AddComponent<MeleeSkill>();
				break;
			case ZombieType.Nurse:
				normalAction = this.gameObject.AddComponent<NormalWalk>();
				zombieSkill = this.gameObject.AddComponent<ShootSkill>();
				break;
			case ZombieType.Swimmer:
				normalAction = this.gameObject.AddComponent<NormalWalk>();
				zombieSkill = this.gameObject.AddComponent<EnhanceSkill>();
				break;
			case ZombieType.TaxiDriver:
				normalAction = this.gameObject.AddComponent<TaxDriverWalk>();
				break;
			case ZombieType.human:
				normalAction = this.gameObject.AddComponent<NormalWalk>();
				break;
			default:
				// An unknown type leaves no walker, so the born step below is skipped for it.
				normalAction = null;
				Debug.LogError("error in zombie.csunknown zombietype");
				break;
			}
		}
		
		if(normalAction){
			normalAction.SetZombieType(zt);
			BornActionWithSpeed(speed,specifyPos,x,y);
		}
		
		if(zombieSkill){
			zombieSkill.InitFormZombieType(zt , this);
			zombieSkill.CheckActiveSkill();
		}
		
		zombieType = zt;
		zombie = zb;
		currentSpeed = speed;
	}
	
	public void FrozenZombie()
	{
		if(zombieSkill){
			zombieSkill.FrozenZombie();
		}else{
		}
	}
	
	/// <summary>
	/// Speed-ups multiply the walker's current speed, so two calls with 2 give four times the
	/// speed. RecoverSpeed restores the speed set when the walker was born.
	/// </summary>
	public void SpeedUp(float v)
	{
		normalAction.SpeedUp(v);
	}
	
	public void RecoverSpeed()
	{
		normalAction.RecoverSpeed();
	}
	
	/// <summary>
	///  walk one step -- no repeat
	/// </summary>
	public virtual void WalkOneStep()
	{
		normalAction.WalkOneStep();
	}
	
	public virtual void PauseOneStep()
	{
		normalAction.PauseOneStep();
	}
	/// <summary>
	///  定义僵尸的出生动作
	///  生物出生动作主要是走路
	/// </summary>
	public void BornActionWithSpeed(float speed , bool specifyPos = false , float x = 0 , float y = 0)
	{
		normalAction.ChooseBornPointWithSpeed(speed , specifyPos , x , y);
		
		PerformWalk();
	}
	
	/// <summary>
	///  开始并持续walking 
	/// </summary>
	public void PerformWalk()
	{
		
		normalAction.DoNormalAction();	
	}
	
	public virtual bool CanShoot()
	{
		return zombie.CanDoActiveSkill();
	}
	
	public void PauseWalk()
	{
		normalAction.PauseWalk();
	}
	
	
	public void RestartWalk()
	{
		// Walking restarts only when the LifeBody reports that it can use its active skill;
		// otherwise the zombie stays paused.
		if(zombie.CanDoActiveSkill())
		{
			normalAction.RestartWalk();
		}
	}
	
	public void DisActive()
	{
		if(zombieSkill)
		{
			zombieSkill.DisActive();
		}
		normalAction.DisActive();
	}
	
	public void ReActive(bool specifyPos = false , float x = 0 , float y = 0)
	{
		
		if(zombieSkill)
		{
			zombieSkill.ReActive();
		}
		normalAction.ReActive();
		
		// Respawning reuses the speed stored at init and picks a new random born point unless a
		// position is given.
		BornActionWithSpeed(currentSpeed , specifyPos , x , y);
	}
}
