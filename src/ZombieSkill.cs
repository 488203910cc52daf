/*
 * Base for a zombie's timed active skill. InitFormZombieType must run before any hook, since it
 * sets the zombie, action and type that subclasses use; each virtual hook here only logs, and
 * subclasses override the ones they need.
 */
using UnityEngine;

public class ZombieSkill : MonoBehaviour, IPool
{
	
	public ZombieAction zombieAction;
	
	public Zombie zombie;
	
	public ZombieType zombieType;
	
	public void InitFormZombieType(ZombieType zt, ZombieAction action) {
		zombie = GetComponent<Zombie>();
		zombieAction = action;
		zombieType = zt;
	}

	public virtual void CheckActiveSkill() {
		Debug.Log("base CheckActiveSkill");
	}
	
	public virtual void ReActive(){
		Debug.Log("base reactive");
	}
	
	public virtual void DisActive() {
		Debug.Log("base DisActive");
	}
	
	public virtual void FrozenZombie() {
		Debug.Log("base frozennZombie");
	}
	
	public virtual void GeezerFirstRampage() {
		Debug.Log("geezer first rampage");
	}
}
