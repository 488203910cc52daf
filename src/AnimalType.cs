/*
 * Names the four kinds of animal: squirrel, monkey, bear and lion.
 */
using UnityEngine;

public enum AnimalType 
{
     Squirrel,
     Monkey,
     Bear,
     Lion,
}
