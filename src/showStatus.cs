/*
 * Relays buff events to BuffControl, one CardType per method. Each add method passes true and each
 * reset passes false. setReduceHitRate and its reset use the camouflage type, so they make exactly
 * the same calls as camouflage and camouflageReset. BreakThrough and ChangeOver only add; no
 * method here removes those buffs.
 */
using UnityEngine;

public class showStatus : MonoBehaviour {
	public BuffControl buffControl;
	//添加Buff
	public void doubleReward()
	{
        buffControl.AddBuff(CardType.doubleReward,true);
	}
	public void atOneFling()
	{
        buffControl.AddBuff(CardType.atOneFling, true);
	}
	public void doubleHit()
	{
        buffControl.AddBuff(CardType.doubleHit, true);
	}
	public void bulletTime()
	{
        buffControl.AddBuff(CardType.bulletTime, true);
	}
	public void unbearableWeight()
	{
        buffControl.AddBuff(CardType.unbearableWeight, true);
	}
	public void camouflage()
	{
        buffControl.AddBuff(CardType.camouflage, true);
	}
	public void BreakThrough()
	{
        buffControl.AddBuff(CardType.breakThrough, true);
	}
	public void ChangeOver()
	{
        buffControl.AddBuff(CardType.changeover, true);
	}
	public void beDazzled()
	{
        buffControl.AddBuff(CardType.beDazzled, true);
	}
	public void vertigo()
	{
        buffControl.AddBuff(CardType.vertigo, true);
	}
	public void setReduceHitRate()
	{
        // This uses camouflage rather than a type of its own, so it is the same call as
        // camouflage().
        buffControl.AddBuff(CardType.camouflage, true);
	}
	public void setFreeze()
	{
        buffControl.AddBuff(CardType.freeze, true);
	}
	
	//移除Buff
    public void doubleRewardReset()
    {
        // Removal uses AddBuff with false; there is no separate remove method.
        buffControl.AddBuff(CardType.doubleReward, false);
    }

    public void atOneFlingReset()
    {
        buffControl.AddBuff(CardType.atOneFling, false);
    }
    public void doubleHitReset()
    {
        buffControl.AddBuff(CardType.doubleHit, false);
    }
    public void bulletTimeReset()
    {
        buffControl.AddBuff(CardType.bulletTime, false);
    }
    public void unbearableWeightReset()
    {
        buffControl.AddBuff(CardType.unbearableWeight, false);
    }
    public void camouflageReset()
    {
        buffControl.AddBuff(CardType.camouflage, false);
    }
    public void beDazzledReset()
    {
        buffControl.AddBuff(CardType.beDazzled, false);
    }
    public void vertigoReset()
    {
        buffControl.AddBuff(CardType.vertigo, false);
    }
    public void setReduceHitRateReset()
    {
        // This uses the camouflage type, so it is the same call as camouflageReset().
        buffControl.AddBuff(CardType.camouflage, false);
    }
    public void freezeReset()
    {
        buffControl.AddBuff(CardType.freeze, false);
    }
}
