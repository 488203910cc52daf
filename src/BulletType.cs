/*
 * Names the bullet kinds, each with an ordinary and a super form.
 */
using UnityEngine;
public enum BulletType 
{
        Nut,
        SuperNut,
        Banana,
        SuperBanana,
        Stone,
        SuperStone
}
