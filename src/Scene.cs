/*
 * Names the two scenes: menu and fight.
 */
using UnityEngine;
public enum Scene 
{
    menu,
    fight,
}
