/*
 * Drives a character's legacy Animation component from its ZombieType and reports walk timing back
 * to its LifeBody. InitFromZombieType caches the clips for the type, PlayAni cross-fades to them,
 * and Update samples the walk or swim state each frame to call LifeBody.WalkOneStep or
 * PauseOneStep. For a walk, a WalkOneStep call and a PauseOneStep call alternate within each
 * cycle. DisActive and ReActive reset sampling state when the object is pooled and reused.
 * TaxiDriver skips clip setup and all cross-fades.
 */
using UnityEngine;

public class AniControl : MonoBehaviour,IPool {
	
	AnimationClip walkAni;
	AnimationClip deadAni;
	AnimationClip attackAni;
	AnimationClip idleAni;
	AnimationClip beingBiteAni;
	AnimationClip enhanceAni;
	AnimationClip attackSkillAni;
	AnimationClip swimAni;
	AnimationClip endSwimAni;
	AnimationClip geezerRampageAni;
	AnimationClip geezerPrepareFightAni;
	AnimationClip geezerFightAni;
	AnimationClip cityManagerAttackAni;
	
	ZombieType zombieType;
	
	public bool isWalking=false;
	
	private float orgWalkAniSpeed=1.0f;
	private float currentWalkAniSpeed = 1.0f;
	
	private AnimationState currentWalkAni;
	
	public bool shouldDoAniSampling = false;
	
	public float firstWalkCheckPoint = 0.2f;
	public float secondWalkCheckPoint = 0.8f;
	public float thirdWalkCheckPoint = 0.0f;
	public float forthWalkCheckPoint = 0.0f;
	
	private bool hasWalkOneStep = false;	
	private bool hasPauseOneStep = false;

	private LifeBody aniInterface;
	
	private bool doSwimSampleing=false;
	/// <summary>
	/// Setting this resets the one-shot swim flag so the next swim cycle can fire a step again;
	/// setting it false also drops the tracked swim state, so Update stops sampling it.
	/// </summary>
	public bool DoSwimSampleing
	{
		set
		{
			doSwimSampleing=value;
			
			hasSwimOneStep=false;
			if(!value)
			{
				currentSwimAni=null;
			}
			
		}
		get
		{
			return doSwimSampleing;
		}
	}
	
	public AnimationState currentSwimAni;
	private float swimJumpTime=0.2f;
	private bool hasSwimOneStep=false;

	public void DisActive()
	{
		shouldDoAniSampling = false;
		if(zombieType!=ZombieType.TaxiDriver)
		{
			RecoverWalkAniSpeed();
		}
		hasWalkOneStep = false;
		hasPauseOneStep = false;
		
	}
	
	/// <summary>
	/// Unlike DisActive, this clears swim sampling and turns sampling back on for every type,
	/// including human.
	/// </summary>
	public void ReActive()
	{
		doSwimSampleing=false;
		shouldDoAniSampling = true;
		hasSwimOneStep=false;
		this.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Must run before PlayAni, since the clip fields stay null until InitAniClip fills them.
	/// </summary>
	public void InitFromZombieType(ZombieType zt,LifeBody tmpAniInterface)
	{
		zombieType = zt;
		
		aniInterface = tmpAniInterface;
		
		if(zt==ZombieType.human)
		{
			shouldDoAniSampling=false;	
		}
		
		if(zt!=ZombieType.TaxiDriver)
		{
			InitAniClip(zt);
			orgWalkAniSpeed = 1.0f;
			currentWalkAniSpeed =orgWalkAniSpeed;	
		}
	}
	
	/// <summary>
	/// Needs states named "move" and "death" on every non-taxi type, plus the type-specific names
	/// below; attack states loop so a bite or fight keeps playing until another clip replaces it.
	/// </summary>
	private void InitAniClip(ZombieType zt)
	{
		walkAni = animation["move"].clip;
		
		if(zt==ZombieType.human)
		{
			beingBiteAni = animation["bite"].clip;
			deadAni = animation["death"].clip;
		}
		else
		{
			animation["attack"].wrapMode = WrapMode.Loop;
			
			deadAni = animation["death"].clip;
			attackAni = animation["attack"].clip;
			
			if(zt==ZombieType.Clerk)
			{
				enhanceAni = animation["enhanceSkill"].clip;
			}
			else if(zt==ZombieType.Cook||zt==ZombieType.Nurse)
			{
				attackSkillAni = animation["attackSkill"].clip;
			}
			else if(zt==ZombieType.Swimmer)
			{
				enhanceAni = animation["swimSkill1"].clip;
				animation["swimSkill1"].weight = 1;
				swimAni = animation["swimSkill2"].clip;
				endSwimAni = animation["swimSkill3"].clip;
			}
			else if(zt==ZombieType.Geezer)
			{
				geezerRampageAni = animation["geezerSkill1"].clip;
				geezerPrepareFightAni = animation["geezerSkill2"].clip;
				geezerFightAni = animation["geezerSkill3"].clip;
			}
			else if(zt==ZombieType.CityManager)
			{
				cityManagerAttackAni = animation["cityManagerAttack"].clip;
			}
			
			shouldDoAniSampling = true;
		}
	}
	
	public void ChangeAniSampling(bool to)
	{
		shouldDoAniSampling=to;
	}
	
	public void PauseAllAni()
	{
		animation.Stop();
		isWalking=false;
	}

	public void PlayAnimation()
	{
		animation.Play();
	}
	
	public void PlayAni(AniType at)
	{
		if(zombieType!=ZombieType.TaxiDriver)
		{
		switch(at)
		{
		case AniType.WalkAni:
			// Update reads normalizedTime from the state returned here, so it is kept rather than
			// looking the state up by name.
			currentWalkAni = animation.CrossFadeQueued(walkAni.name,0.3f,QueueMode.PlayNow);
			currentWalkAni.speed = currentWalkAniSpeed;
			
			isWalking = true;
			break;
		case AniType.EnhanceSkillAni:
			if(zombieType==ZombieType.Swimmer)
			{
				currentSwimAni=animation.CrossFadeQueued(enhanceAni.name,0.1f,QueueMode.PlayNow);
			}
			else
			{
				animation.CrossFade(enhanceAni.name);
			}
			
			break;
		case AniType.DeadAni:
			animation.CrossFade(deadAni.name);
			break;
		case AniType.ShootAni:
			animation.CrossFade(attackSkillAni.name);
			break;
		case AniType.AttackAni:
			animation.CrossFade(attackAni.name);
			break;
		case AniType.BeingBiteAni:
			animation.CrossFade(beingBiteAni.name);
			break;
		case AniType.SwimAni:
			animation.CrossFade(swimAni.name);
			break;
		case AniType.EndSwimAni:
			animation.CrossFade(endSwimAni.name);
			break;
		case AniType.GeezerPrepareFightAni:
			animation.CrossFade(geezerPrepareFightAni.name,0.1f);
			break;
		case AniType.GeezerFightAni:
			animation.CrossFade(geezerFightAni.name);
			break;
		case AniType.GeezerRampageAni:
			animation.CrossFade(geezerRampageAni.name);
			break;
		case AniType.cityManagerAttack:
			animation.CrossFade(cityManagerAttackAni.name);
			break;
		default:
			break;
		}
		}
		
		// Runs even for TaxiDriver, so any non-walk request stops walk sampling.
		if(at!=AniType.WalkAni)
		{
			isWalking=false;
		}
	}
	
	/// <summary>
	/// Only stores the speed; it is applied at the next PlayAni(WalkAni). Example: v = 0.5 with the
	/// base 1.0 gives 0.5.
	/// </summary>
	public void ChangeWalkAniSpeed(float v)
	{
		currentWalkAniSpeed = orgWalkAniSpeed*v;
	}
	
	public void RecoverWalkAniSpeed()
	{
		currentWalkAniSpeed = orgWalkAniSpeed;
	}
	
	void Update()
	{
		if(shouldDoAniSampling&&isWalking&&!doSwimSampleing)
		{
			if(currentWalkAni)
			{
			
	            float normalizedTime = currentWalkAni.normalizedTime;
	            // Process root-animation cycles
	            {
	                // Keeps only the fraction of the cycle, e.g. 2.25 becomes 0.25.
	                normalizedTime -= Mathf.Floor(normalizedTime);
	            }
			
	            // Splits the cycle into ten buckets; 0.25 gives bucket 2.
	            int currentNormalizedTime
	                = Mathf.FloorToInt(10 * normalizedTime);
			
	            // Check points are rounded to a bucket, so 0.2 matches bucket 2 and 0.8 matches
	            // bucket 8. The flags alternate, so a walk point fires only after a pause has
	            // fired, and a pause point only after a walk; a check point of 0 matches bucket 0.
	            if (currentNormalizedTime == Mathf.RoundToInt(firstWalkCheckPoint * 10) && !hasWalkOneStep)
	            {
					WalkOneStep();
	            }
	            else if (currentNormalizedTime == Mathf.RoundToInt(secondWalkCheckPoint * 10) && !hasPauseOneStep)
	            {
					PauseOneStep();
	            }
				else if (currentNormalizedTime == Mathf.RoundToInt(thirdWalkCheckPoint * 10) && !hasWalkOneStep)
	            {
					WalkOneStep();
	            }
	            else if (currentNormalizedTime == Mathf.RoundToInt(forthWalkCheckPoint * 10) && !hasPauseOneStep)
	            {
					PauseOneStep();
	            }
			}
		}
		if(doSwimSampleing)
		{
			if(currentSwimAni)
			{
				float now = currentSwimAni.normalizedTime;
				// Fires one step per swim once the state passes 0.2 of its length; hasSwimOneStep
				// blocks repeats until DoSwimSampleing is set again.
				if(now>=swimJumpTime&&!hasSwimOneStep)
				{
					WalkOneStep();
					hasSwimOneStep=true;
				}
			}
		}
	}
	
	private void WalkOneStep()
	{
		aniInterface.WalkOneStep();
		hasWalkOneStep = true;
		hasPauseOneStep = false;
	}
	
	private void PauseOneStep()
	{
		aniInterface.PauseOneStep();
		hasWalkOneStep = false;
		hasPauseOneStep = true;
	}
}
