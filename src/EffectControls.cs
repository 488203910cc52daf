/*
 * Holds a zombie's particle effects. Init runs once per instance: it instantiates the shared hit
 * effects under their anchor transforms and then tunes them by zombie type. ShowEffect plays or
 * stops an effect by type. StopAll and DisActive shut the effects down when the zombie leaves
 * play, and DisActive can show the ice breaking as the freeze ends.
 */
using UnityEngine;

public class EffectControls : MonoBehaviour {

	public ParticleSystem frozenEffect;
	public ParticleSystem swimmerDust;
	public GameObject taxiDriverSmokeObj1;
	public GameObject taxiDriverSmokeObj2;

	public Transform bananaAttackPos;
	public Transform iceBrokenPos;
	public Transform cityManagerAttackPos;

	public ParticleSystem bananaAttackEffectPrefab;
	public ParticleSystem notHitParticlePrefab;
	public ParticleSystem iceBrokenEffectPrefab;
	public ParticleSystem cityManagerAttackEffectPrefab;

	public ParticleSystem slowEffectPrefab;
	ParticleSystem slowEffect;
	public Transform slowEffectPos;

	ParticleSystem bananaAttack;
	ParticleSystem iceBrokenEffect;
	ParticleSystem cityManagerAttackEffect;
	ParticleSystem notHitParticle;

	public Transform changeEffectPos;
	public ParticleSystem changeParticle;
	ParticleSystem changeEffect;

	bool hasInited;

	public void Reactive()
	{
		gameObject.SetActive(true);
	}

	public void Disactive()
	{
	}

	public void Init(ZombieType zt)
	{
		// Guarded so that a pooled zombie reuses the instances made on its first Init instead of
		// creating more.
		if(!hasInited)
		{
			bananaAttack = Instantiate(bananaAttackEffectPrefab,bananaAttackPos.position,Quaternion.identity)as ParticleSystem;
			// Each effect is parented to its anchor and zeroed locally, so it follows the anchor
			// as the zombie moves.
			bananaAttack.transform.parent = bananaAttackPos; 
			bananaAttack.transform.localPosition = Vector3.zero;

			iceBrokenEffect = Instantiate(iceBrokenEffectPrefab,iceBrokenPos.position,Quaternion.Euler(270,0,0)) as ParticleSystem;
			iceBrokenEffect.transform.parent = iceBrokenPos;
			iceBrokenEffect.transform.localPosition = Vector3.zero;

			notHitParticle = Instantiate(notHitParticlePrefab,bananaAttackPos.position,Quaternion.Euler(270,0,0)) as ParticleSystem;
			notHitParticle.transform.parent = bananaAttackPos;
			// The miss particle sits 3 units along local z from the banana anchor. Citizens
			// override this to 1 unit up.
			notHitParticle.transform.localPosition = Vector3.zero+new Vector3(0,0,3);


			// The slow effect exists only when slowEffectPos is assigned. Every slow-related call
			// checks for this.
			if(slowEffectPos)
			{
				slowEffect = Instantiate(slowEffectPrefab,slowEffectPos.position,Quaternion.identity)as ParticleSystem;
				slowEffect.transform.parent = slowEffectPos;
				slowEffect.transform.localPosition = Vector3.zero;
			}

			// These cases only scale the banana hit particle, except two: CityManager also creates
			// its own attack effect, and human creates the transformation effect. Those two
			// effects exist only for those types.
			switch(zt)
			{
			case ZombieType.Boy:
				bananaAttack.startSize = 0.8f;
				break;
			case ZombieType.Citizen:
				bananaAttack.startSize = 0.8f;
				notHitParticle.transform.localPosition = Vector3.zero+new Vector3(0,1,0);
				break;
			case ZombieType.CityManager:
				bananaAttack.startSize = 1.0f;
				cityManagerAttackEffect = Instantiate(cityManagerAttackEffectPrefab,cityManagerAttackPos.position,Quaternion.identity)as ParticleSystem;
				cityManagerAttackEffect.transform.parent = cityManagerAttackPos;
				cityManagerAttackEffect.transform.localPosition = Vector3.zero;
				
				break;
			case ZombieType.Clerk:
				bananaAttack.startSize = 0.5f;
				break;
			case ZombieType.Cook:
				bananaAttack.startSize = 1.0f;
				break;
			case ZombieType.Geezer:
				bananaAttack.startSize = 0.8f;
				break;
			case ZombieType.Nurse:
				bananaAttack.startSize = 0.7f;
				break;
			case ZombieType.Swimmer:
				bananaAttack.startSize = 0.8f;
				break;
			case ZombieType.TaxiDriver:
				bananaAttack.startSize = 1.5f;
				break;
			case ZombieType.human:
				changeEffect = Instantiate(changeParticle,changeEffectPos.position,Quaternion.identity) as ParticleSystem;
				changeEffect.transform.parent = changeEffectPos;
				changeEffect.transform.localPosition = Vector3.zero;
				break;
			}
			hasInited = true;
		}
	}

	public void ChangeTaxiSmokeDirection()
	{
		// The smoke object is chosen by the sign of the parent's x scale. A mirrored parent with
		// scale -1 enables the second object.
		if(transform.parent.localScale.x>0)
		{
			taxiDriverSmokeObj1.SetActive(true);
			taxiDriverSmokeObj2.SetActive(false);
		}
		else
		{
			taxiDriverSmokeObj1.SetActive(false);
			taxiDriverSmokeObj2.SetActive(true);
		}
	}
	/// <summary>
	/// Shows the effect.
	/// </summary>
	/// <param name="et">Attack effect type such as frozen， used to control show or hide an effect when receive damage or removed from frozen status; </param>
	/// <param name="play"> default value is true, effect will show or play, else hide effect.</param>
	public void ShowEffect(EffectType et,bool play=true)
	{
		// Only Frozen and slow use the play flag; the other types always play.
		switch(et)
		{
		case EffectType.Frozen:
			if(play)
			{
				frozenEffect.Play();
			}
			else
			{
				frozenEffect.Stop();
			}
			break;
		case EffectType.IceBroken:
			iceBrokenEffect.Play();
			break;
		case EffectType.SwimmerDust:
			swimmerDust.Play();
			break;
		case EffectType.BananaAttack:
			bananaAttack.Play();
			break;
		case EffectType.CityManagerAttack:
			cityManagerAttackEffect.Play();
			break;
		case EffectType.slow:
			if(slowEffect)
			{
				if(play)
				{
					slowEffect.Play();
				}
				else
				{
					slowEffect.Stop();
				}
			}
			break;
		case EffectType.humanChangeToZombie:
			changeEffect.Play();
			break;
		case EffectType.miss:
			notHitParticle.Play();
			break;
		default:
			Debug.LogError("unknown effect type");
			break;
		}
	}

	public void StopAll()
	{
		// Stops the frozen, ice and slow effects without clearing them, so particles already
		// emitted fade out naturally.
		frozenEffect.Stop();
		iceBrokenEffect.Stop();

		if(slowEffect)
		{
			slowEffect.Stop();
		}

	}

	public void DisActive(bool shouldCancelFrozen = false)
	{
		// CancelInvoke with no arguments cancels every pending Invoke on this component.
		CancelInvoke();
		frozenEffect.Stop();
		if(slowEffect)
		{
			slowEffect.Stop();
		}
		frozenEffect.Clear();
		// True plays the ice-break burst, so that leaving while frozen shows the ice shattering.
		// False clears and stops it, so nothing is left visible.
		if(shouldCancelFrozen)
		{
			iceBrokenEffect.Play();
		}
		else
		{
			iceBrokenEffect.Clear();
			iceBrokenEffect.Stop();

		}
	}

}
