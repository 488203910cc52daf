/*
 * Restarts the attack clip from zero if it is playing, then cross-fades to it.
 */
using UnityEngine;

public class animalAni : MonoBehaviour {
	
	public AnimationClip attackAni;

	public void playerAni(){
		if (animation.IsPlaying (attackAni.name)) {
			animation[attackAni.name].time = 0;	
		}

		animation.CrossFade (attackAni.name);
	}	
}
