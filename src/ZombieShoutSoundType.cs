/*
 * Names the zombie shout sounds, per type and generic, plus the taxi motor.
 */
using UnityEngine;

public enum ZombieShoutSoundType {
	BoyShout,
	CityManagerShout,
	NurseShout,
	Shout0,
	Shout1,
	Shout2,
	Shout3,
	TaxiMotor,
}
