/*
 * Plays this object's AudioSource at start unless shouldPlayWhenStart is off. It also subscribes
 * to VolumeControl's effect-volume event, so later changes set its volume.
 */
using UnityEngine;

public class EffectMusicVolume : MonoBehaviour {

	public VolumeControl vc;
	AudioSource audioSource;
	public bool shouldPlayWhenStart = true;

	// Use this for initialization
	void Start () {
		audioSource = GetComponent<AudioSource>();
		EffectVolumeChanged evc = new EffectVolumeChanged(EffectVolumeChanged);
		// Without an assigned VolumeControl, it falls back to the one held by gl of the Zombie on
		// this same object.
		if (!vc) {
			Zombie zombie = GetComponent<Zombie>();
			vc = zombie.gl.vc;
		}
		vc.effectVolumeChanged += evc;
		if (shouldPlayWhenStart) {
			audioSource.Play();
		}
	}
	
	public void EffectVolumeChanged(float v) {
		audioSource.volume = v;
	}
}
