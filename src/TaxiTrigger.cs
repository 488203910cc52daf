/*
 * When another zombie that is not in super mode enters, it is handed to the owning zombie's perk
 * as a passenger.
 */
using UnityEngine;

public class TaxiTrigger : MonoBehaviour {

	public Zombie zombie;

	void OnTriggerEnter(Collider other){
		if(other.tag == "zombie"){
			var replaceZombie = other.transform.parent.parent.parent.GetComponent<Zombie>();
			if(!replaceZombie.inSuperMode){
				zombie.perk.TakePassenger(replaceZombie);
			}
		}
	}
}
