/*
 * Names the perk kinds: collision, taxi, geezer and biting humans.
 */
using UnityEngine;
public enum PerkType
{
    CollisionPerk,
    TaxiPerk,
    GeezerPerk,
    BiteHuman
}
