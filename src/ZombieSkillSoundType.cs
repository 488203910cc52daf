/*
 * Names the sounds for zombie skills, such as escaping, kissing, diving and dancing.
 */
using UnityEngine;
public enum ZombieSkillSoundType {

	ClerkEscape,
	NurseKiss,
	SwimmerJump,
	SwimmerDive,
	ClerkDance,
	
}
