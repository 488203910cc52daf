/*
 * Shows and hides the status icons and particle effects for card buffs. AddBuff switches the
 * GameObject mapped to a card type, or drives the freeze particles. Breakthrough and changeover
 * clear the debuffs and then play their own effect. After any change, the grid and AlignOnChildren
 * are repositioned so that the visible icons are laid out again.
 */
using UnityEngine;

public class BuffControl : MonoBehaviour {

	public ParticleSystem breakObj;
	public ParticleSystem shift;
	public ParticleSystem bloodSpark;
	public ParticleSystem frozenPar;
	public ParticleSystem endFrozenPar;

	public GameObject beDazzled;
	public GameObject camouflage;
	public GameObject atOneFling;
	public GameObject doubleHit;
	public GameObject unbearableWeight;
	public GameObject bulletTime;
	public GameObject vertigo;
	public GameObject doubleReward;

	public UIGrid grid;
	public AlignOnChildren aoc;
	public void AddBuff(CardType cardType,bool add = true)
	{
		switch(cardType)
		{
		case CardType.beDazzled:
			beDazzled.SetActive(add);
			break;
		case CardType.camouflage:
			camouflage.SetActive(add);
			break;
		case CardType.atOneFling:
			atOneFling.SetActive(add);
			break;
		case CardType.doubleHit:
			doubleHit.SetActive(add);
			break;
		case CardType.doubleReward:
			doubleReward.SetActive(add);
			break;
		case CardType.unbearableWeight:
			unbearableWeight.SetActive(add);
			break;
		case CardType.bulletTime:
			bulletTime.SetActive(add);
			break;
		case CardType.vertigo:
			vertigo.SetActive(add);
			break;
		case CardType.freeze:
			// Freezing plays the frozen particles. Removing the freeze clears and stops them, then
			// plays the separate thaw effect.
			if(add)
			{
				frozenPar.Play();
			}
			else
			{
				frozenPar.Clear();
				frozenPar.Stop();
				endFrozenPar.Play();
			}
			break;
		case CardType.breakThrough:
			ClearDebuffs();
			breakObj.Play();
			break;
		case CardType.changeover:
			ClearDebuffs();
			shift.Play();
			break;
		default:
			Debug.LogError("Unknow cardType:"+cardType);
			break;
		}

		// This runs for every card type, including the unknown-type branch.
		grid.Reposition();
		aoc.RepositionPos();
	}

	/// <summary>
	/// Turns off five debuff icons: beDazzled, camouflage, unbearableWeight, bulletTime and
	/// vertigo. Each call repositions the layout again. The atOneFling, doubleHit and doubleReward
	/// icons and the freeze effect are left as they are.
	/// </summary>
	public void ClearDebuffs()
	{
		AddBuff(CardType.beDazzled,false);
		AddBuff(CardType.camouflage,false);
		AddBuff(CardType.unbearableWeight,false);
		AddBuff(CardType.bulletTime,false);
		AddBuff(CardType.vertigo,false);

	}

	public void PlayBloodSpark()
	{
		bloodSpark.Play();
	}
}
