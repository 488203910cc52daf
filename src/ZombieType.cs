/*
 * Names the zombie kinds, plus a plain human entry.
 */
using UnityEngine;

public enum ZombieType 
{
    Citizen,
    Boy,
    Clerk,
    Nurse,
    Geezer,
    Swimmer,
    TaxiDriver,
    Cook,
    CityManager,
    human,
}
