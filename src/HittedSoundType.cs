/*
 * Names the sounds played when something is hit, grouped by source.
 */
using UnityEngine;
public enum HittedSoundType
{
        AnimalHitted,
        HittedByCityManager,
        TaxiHitted,
        HitByBanana,
}
