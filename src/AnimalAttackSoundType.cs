/*
 * Names the attack sounds for each animal attack, including the bear bomb.
 */
using UnityEngine;

public  enum AnimalAttackSoundType  {
	Nut,
	Banana,
	Bear,
	BearBomb
}
