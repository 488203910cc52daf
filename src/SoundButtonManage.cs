/*
 * Plays one-shot button and selection clips on this object's AudioSource, skipping a clip that is
 * not ready, and lets callers set that source's volume.
 */
using UnityEngine;


public class SoundButtonManage : MonoBehaviour {

	float volumn;
	
	public AudioClip buttonSound;

	public AudioClip pitchOn;

	// Use this for initialization
	void Start () {
		// volumn stays at its default 0, so the source is silent until change sets a volume.
		audio.volume = volumn;
	}
	
	public void playSound(){
		if(buttonSound.isReadyToPlay){
			audio.PlayOneShot(buttonSound);
		}
	}


	public void playPitchOn() {
			if(pitchOn.isReadyToPlay){
					audio.PlayOneShot(pitchOn);
			}
	}

	public void change(float musicVol){
		audio.volume = musicVol;
	}
}
