/*
 * Callback signature that receives the new music volume after a change.
 */
using UnityEngine;


public delegate void MusicVolumeChanged(float currentVolume);
