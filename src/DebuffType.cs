/*
 * Names the debuff kinds, from none through money and hit-rate penalties.
 */
using UnityEngine;
public enum DebuffType
{
    Empty,
    ReduceMoney,
    ReduceHitRate,
    ReduceHitRateAndBulletSpeed,
    Deadly
}
