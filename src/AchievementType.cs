using UnityEngine;
public enum AchievementType
{
    Coin,
    Zombie,
    Other,
}
