/*
 * Loads saved effect and music volumes into two sliders, forwards slider changes to subscribers
 * and to NGUI's sound volume, and writes them back only when SaveVolume runs.
 */
using UnityEngine;

public class VolumeControl : MonoBehaviour {
	
	public EffectVolumeChanged effectVolumeChanged;
	public MusicVolumeChanged musicVolumeChanged;
	
	public float effectVolume;
	public float musicVolume;
	
	public UISlider effectSlider;
	public UISlider musicSlider;
	
	/// <summary>
	/// Both default to 1.0 when nothing is saved; subscribers are not notified here.
	/// </summary>
	public void InitVolume()
	{
		effectVolume = PlayerPrefs.GetFloat("effectVolume",1.0f);
		musicVolume = PlayerPrefs.GetFloat("musicVolume",1.0f);
		
		effectSlider.sliderValue = effectVolume;
		musicSlider.sliderValue = musicVolume;
		
		NGUITools.soundVolume = effectVolume;
	}
	
	void Start()
	{
		InitVolume();
	}
	
	
	
	public void EffectSliderChange(float v)
	{
		effectVolume = v;
		if(effectVolumeChanged!=null)
		{
			effectVolumeChanged(v);
		}
		
		NGUITools.soundVolume = effectVolume;
	}
	
	public void MusicSliderChange(float v)
	{
		musicVolume =v;
		if(musicVolumeChanged!=null)
		{
			musicVolumeChanged(v);
		}
	}
	
	public void SaveVolume()
	{
		PlayerPrefs.SetFloat("effectVolume",effectVolume);
		PlayerPrefs.SetFloat("musicVolume",musicVolume);
	}

}
