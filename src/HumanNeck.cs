/*
 * Passes a bite on this object to the Human component on the same object.
 */
using UnityEngine;

public class HumanNeck : MonoBehaviour {

	public void BeingBite(){
		Human human = GetComponent<Human>();
		human.BeingBite();
	}
}
