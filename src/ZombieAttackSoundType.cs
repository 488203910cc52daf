/*
 * Names the zombie attack sounds: knife, two boxing variants and bite.
 */
using UnityEngine;
public enum ZombieAttackSoundType
{
    CookKnife,
    GeezerBoxing01,
   	GeezerBoxing02,
	Bite
}
