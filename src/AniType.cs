/*
 * Names the animation states characters can play, from walking and attacking to dying.
 */
using UnityEngine;
public enum AniType
{
    WalkAni,
    AttackAni,
    IdleAni,
    SkillAni,
	EnhanceSkillAni,
    DeadAni,
	ShootAni,
	BeingBiteAni,
	SwimAni,
	EndSwimAni,
    GeezerRampageAni,
    GeezerPrepareFightAni,
    GeezerFightAni,
    cityManagerAttack
}
