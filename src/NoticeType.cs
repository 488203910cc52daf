/*
 * Names the notices sent to observers: mode switches and frozen zombies.
 */
using UnityEngine;
public enum NoticeType
{
    ToSingleMode,
    ToDoubleMode,
    FrozenZombie,
}
