using UnityEngine;

public abstract class ZombieLifeCircle : MonoBehaviour {
	
	public int id;   // zombie 's only sign
	
	
	public abstract void Born();    // zombie born , set a point automatically

	public abstract void NormalAction(); // normal action , walking in a line
	
	public abstract void Attack();
	
	public abstract void TriggerAction();   //trigger the special action
	
	public abstract void GotDamage();    //  got damage , get some reflect ( faded to do someting , mugging)
	
	public abstract void InjuredAction();  // become injured , show injury effect and action
	
	public abstract void DeadAction(); //  dead ,   disapper from stage
	
	
	void Update(){
		
		Debug.Log("normalAction");
	}
	
	/// <summary>
	/// Born must run before NormalAction so the enemy has its spawn point before it starts moving.
	/// </summary>
	public void ZombieBecomeActive ()
	{
		Born();
		NormalAction();
	}
}
