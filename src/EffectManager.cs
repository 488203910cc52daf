/*
 * Plays one of two inspector-assigned particle systems chosen by effect type; any other type does
 * nothing.
 */
using UnityEngine;

public class EffectManager : MonoBehaviour
{
	public ParticleSystem snowParticle;
	public ParticleSystem superBear;

	public void ShowEffect(EffectType et)
	{
		switch (et)
		{
			case EffectType.Snow:
				snowParticle.Play();
				break;
			case EffectType.SuperBear:
				superBear.Play();
				break;
			default:
				break;
		}
	}

	void OnGUI()
	{
	}
}
