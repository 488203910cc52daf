/*
 * Carries one hit's hit rate and debuff type, plus whether it came from the bottom player, which
 * is the default.
 */
using UnityEngine;

public class DamageInfo
{
	public int hitRate;
	public DebuffType debuffType;
	public bool fromBottomPlayer = true;
}
