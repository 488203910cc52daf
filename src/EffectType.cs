/*
 * Names the visual effects for ice, animal attacks and super moves, and human-to-zombie changes.
 */
using UnityEngine;
public enum EffectType
{
    Snow,
    Frozen,
    IceBroken,
    MonkeyPrepareForSuper,
    MonkeySuperBall,
    SquirrelSuperAction,
    SquirrelAttack,
    SquirrelSuperAttack,
    SwimmerDust,
    BananaAttack,
    CityManagerAttack,
    SuperBear,
    slow,
    miss,
    humanChangeToZombie,
}
