/*
 * Callback signature that receives the new effect volume after a change.
 */
using UnityEngine;

public delegate  void EffectVolumeChanged (float currentVolume);
