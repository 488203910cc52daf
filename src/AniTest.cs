using UnityEngine;

public class AniTest : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Plays the death clip, then crossfades to move after 2 s.
		animation.CrossFade("death");
		Invoke("Change",2);
	}
	
	void Change () {
	animation.CrossFade("move");
	}
}
