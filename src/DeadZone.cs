/*
 * Tells a zombie it met the dead zone, or a human that it crossed the win line.
 */
using UnityEngine;

public class DeadZone : MonoBehaviour {
	
	void OnTriggerEnter(Collider other){
		if(other.tag == "zombie"){
			Zombie zb = other.transform.parent.parent.parent.GetComponent<Zombie>();
			zb.MeetDeadZone();
		}else if(other.tag == "human"){
			Human human = other.transform.parent.parent.parent.GetComponent<Human>();
			human.CrossWinLine();
		}
	}
}
