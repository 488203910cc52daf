/*
 * Models a barrier that zombies bite down. A zombie reaches the biting list only when it enters
 * the trigger near the barrier's height, on the side that matches the sign of its root's x scale.
 * A once-per-second tick then removes one life point per biting zombie. Humans that touch it turn
 * back, and a TaxiDriver zombie destroys it at once. Below half life the material switches to
 * texture 1; at zero the barrier frees its biters, shows texture 2 and removes itself.
 */
using System.Collections;
using System.Collections.Generic;
public class Barrier : UnityEngine.MonoBehaviour {

	public ArrayList zombieArray;
	public int lifePoint = 100;
	private int orgLifePoint;
	public bool damageStarted = false;
	public ChangeTextureForMaterial changeShape;

	void Start () {
		zombieArray = new ArrayList();
		orgLifePoint = lifePoint;
	}

	void OnTriggerEnter(UnityEngine.Collider other){
		if(other.tag == "zombie" || other.tag == "human"){
			// The Zombie or Human component and the facing scale are read from the object three
			// levels above the collider.
			var parent = other.transform.parent.parent.parent;
			var otherX = other.transform.position.x;
			var barrierX = transform.position.x;
			var diffX = otherX - barrierX;
			var parentSign = parent.localScale.x>0?1:-1;
			var diffSign = diffX>=0?1:-1;
			var diffY = 0.12f;
			//只有同侧才会相遇,防止穿透过去
			if(parentSign*diffSign>0){
				// Only bodies whose root is within 0.12 of the barrier's height can meet it.
				if(UnityEngine.Mathf.Abs(transform.position.y - parent.position.y)<=diffY){
					
					if(other.tag == "zombie"){
						Zombie zb = other.transform.parent.parent.parent.GetComponent<Zombie>();
						if(zb.zombieType == ZombieType.TaxiDriver){
							BarrierDead();
						}else if(!zb.bitingBarrier){
							if(zb.CanBiteBarrier()){
								zombieArray.Add(zb);
								zb.EncountABarrier(this);
								if(!damageStarted){
									BeginBarrierDamage();
								}
							}
						}
					}else{
						Human human = other.transform.parent.parent.parent.GetComponent<Human>();
						human.RevertWalkDirection();
					}
				}
			}
		}
	}

	public void LoseOneZombie(Zombie zb){
		zombieArray.Remove(zb);
	}

	public void BeginBarrierDamage(){
		InvokeRepeating("OneBite",0.0f,1.0f);
		damageStarted = true;
	}

	public void EndBarrierDamage(){
		damageStarted = false;
		CancelInvoke("OneBite");
	}
	
	public void OneBite(){
		//减血
		var bitingCount = zombieArray.Count;
		// With no biters the repeating tick stops, but this tick still subtracts 0 and runs the
		// life checks.
		if(bitingCount <=0){
			EndBarrierDamage();
		}
		lifePoint = lifePoint - bitingCount;
		if(lifePoint <=0){
			BarrierDead();
		}else if(lifePoint < orgLifePoint/2){
			changeShape.ChangeTexture(1);
		}
	}

	//僵尸解除相遇状态
	public void FreeAllZombies(){
		foreach (Zombie item in zombieArray)
		{
			item.EndBiteBarrier();
		}
	}

	void BarrierDead(){
		// The bites stop, zombies are freed before the collider goes, and the object is removed 2 s
		// later.
		EndBarrierDamage();
		FreeAllZombies();
		changeShape.ChangeTexture(2);
		Destroy(GetComponent<UnityEngine.BoxCollider>());
		Destroy(gameObject,2);
	}
}
