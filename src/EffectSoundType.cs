/*
 * Names the sound effects for coins, cards, storms and bear bombs.
 */
using UnityEngine;

public enum EffectSoundType  {

	BananaCut,
	Coin,
	CoinAppear,
	GetCard,
	UseCard,
	IceStorm,
	ZombieLaugh,
	BearRocketBomb,
	BearSuperRocketBomb,
	Gorilla

}
