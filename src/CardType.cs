/*
 * Names the card kinds and declares the callback through which a charge reports its result string.
 */
using UnityEngine;

public enum CardType  {

	emergencyRescue,
	escapePlayer,	
	slowDown,
	iceAndSnow,
	roadblock,
	zombieWaveAttack,
	doubleReward,
	atOneFling,
	doubleHit,
	unbearableWeight,
	breakThrough,
	changeover,
	freeze,
	bulletTime,
	camouflage,
	vertigo,
	beDazzled,
}

public delegate void ChargeSucceed(string isSuccess);
