/*
 * DoQuack gives the object a short punch shake of 0.1 in x and y.
 */
using UnityEngine;

public class Quack : MonoBehaviour {
	
	public void DoQuack(){
		iTween.PunchPosition(gameObject,iTween.Hash("amount", new Vector3(0.1f, 0.1f, 0f), "speed", 0.4f));
	}
}
