/*
 * Starts this object's AudioSource playing and gives VolumeControl a callback that sets its volume
 * on each music volume change.
 */
using UnityEngine;

public class BGMusicVolumeControl : MonoBehaviour {

	public VolumeControl vc;
	AudioSource audioSource;
	
	// Use this for initialization
	void Start () {
		audioSource = GetComponent<AudioSource>();
		// Plain assignment, so it replaces any earlier music listener on this VolumeControl.
		vc.musicVolumeChanged = new MusicVolumeChanged(MusicValumeChanged);
		audioSource.Play();
	}
	public void MusicValumeChanged(float v) {
		audioSource.volume = v;
	}
}
