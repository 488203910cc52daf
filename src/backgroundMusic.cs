using UnityEngine;
using System;

/// <summary>
/// Picks one of two tracks at random when the scene starts.
/// </summary>
public class backgroundMusic : MonoBehaviour {


    /// <summary>
    /// Never assigned, so it stays 0 and the track starts silent until change is called.
    /// </summary>
    private float volumn;	//for the volumn of background music.
	
	// for background music, randomly play two musics in this array.
	public AudioClip[] backGroundMusic = new AudioClip[2];
	
	void Start () 
	{
	
		//make a random, init the background music.
		int trackIndex = UnityEngine.Random.Range(0,2);
		GetComponent<AudioSource>().clip = backGroundMusic[trackIndex];
		audio.volume = volumn;
		audio.Play ();

	}

	public void change(float musicVol)
	{
		audio.volume = musicVol;
	}
}
