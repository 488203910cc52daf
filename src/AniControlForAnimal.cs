/*
 * Drives an animal's legacy Animation component through idle and two attack stages, and times the
 * bullet release to the attack clip's progress. AnimalAttack stores the stage's threshold, starts
 * the clip through PlayAni and raises doAniSampleing and inAttack. Update then polls the clip's
 * normalizedTime. It calls animal.FireBullet once the threshold is crossed, and returns to idle at
 * 0.99. Init must run first so that the Animal back reference exists. The bear's super attack is a
 * separate timed chain driven by Invoke, and it is never sampled.
 */
using UnityEngine;

public class AniControlForAnimal : MonoBehaviour {
	public AnimationClip idleAni;
	public AnimationClip attackStage0Ani;
	public AnimationClip attackStage1Ani;
	public AnimationClip extraAni;

	/// <summary>
	/// A fraction of the stage-0 clip, from 0 to 1, at which the bullet is fired. With 0.5, a 2 s
	/// clip fires at 1 s.
	/// </summary>
	public float attackStage0NormalizedTime = 0.5f;
	public float attackStage1NormalizedTime = 0.5f;

	float currentStageNormalizedTime;
	bool doAniSampleing;
	bool inAttack;
	AnimationState currentAttackAni;

	Animal animal;
	public bool isSquirrel=false;
	public AnimationClip attackStage0Ani2;
	public void Init(Animal ani)
	{
		animal = ani;
		ReActive();
	}

	public void ReActive()
	{
		ResetState();
		PlayAni(AnimalAniType.idle);
	}

	/// <summary>
	/// Does the same as ReActive: clears both flags and crossfades to idle.
	/// </summary>
	public void DisAcitve()
	{
		ResetState();
		PlayAni(AnimalAniType.idle);
	}

	void ResetState()
	{
		doAniSampleing = false;
		inAttack = false;
	}

	void Update ()
	{
		if(doAniSampleing)
		{
			// The two branches are exclusive. While inAttack is set, only the fire check runs.
			// DoAttackAciton clears inAttack, so later frames fall through to the 0.99 end check.
			if(inAttack && currentAttackAni.normalizedTime>=currentStageNormalizedTime)
			{
				DoAttackAciton();
			}
			else if(currentAttackAni.normalizedTime>=0.99f)
			{
				EndOneAttack();
			}
		}


	}

	public void EndOneAttack()
	{
		doAniSampleing = false;
		PlayAni(AnimalAniType.idle);
	}

	/// <summary>
	/// Clears both flags without changing the animation, so the current clip keeps playing but no
	/// longer fires a bullet or returns to idle.
	/// </summary>
	public void ForceEndOneAttack()
	{
		inAttack = false;
		doAniSampleing = false;

	}

	/// <summary>
	/// 执行一个动作使用 动作类型 作为参数
	/// </summary>
	/// <param name="at"> 动作类型</param>
	public void PlayAni(AnimalAniType at)
	{
		switch(at)
		{
		case AnimalAniType.idle:
			animation.CrossFade(idleAni.name);
			break;
		// The attackStage1 type plays the stage-0 clip and attackStage2 plays the stage-1 clip;
		// the enum is offset by one from the clip fields.
		case AnimalAniType.attackStage1:
			if(isSquirrel==true)
			{
				// The integer Random.Range excludes its upper bound, so this yields 0 or 1, a
				// 50/50 pick between the two squirrel clips.
				int randomValue = Random.Range(0,2);
				if(randomValue==0)
				{
					// QueueMode.PlayNow starts a queued copy at once with a 0.1 s fade. The
					// returned state is what Update samples.
					currentAttackAni = animation.CrossFadeQueued(attackStage0Ani.name,0.1f,QueueMode.PlayNow);
				}
				else
				{
					currentAttackAni = animation.CrossFadeQueued(attackStage0Ani2.name,0.1f,QueueMode.PlayNow);
				}
			}
			else
			{
				currentAttackAni = animation.CrossFadeQueued(attackStage0Ani.name,0.1f,QueueMode.PlayNow);	
			}
			break;
		case AnimalAniType.attackStage2:
			currentAttackAni = animation.CrossFadeQueued(attackStage1Ani.name,0.1f,QueueMode.PlayNow);
			break;
		}
	}


	/// <summary>
	/// Plays the stage-1 clip, then extraAni after 1.5 s, then idle after another 1.5 s, for 3 s in
	/// total. Neither flag is touched, so FireBullet is not called by this chain.
	/// </summary>
	public void SuperBearAttack()
	{
		animation.CrossFade(attackStage1Ani.name);
		Invoke("BearAttackStage2",1.5f);
	}

	void BearAttackStage2()
	{
		animation.CrossFade(extraAni.name);
		Invoke("EndBearSuperAttack",1.5f);
	}

	void EndBearSuperAttack()
	{
		PlayAni(AnimalAniType.idle);
	}


	public bool CanDoAttack()
	{
		return !inAttack && !doAniSampleing;
	}

	public void DoAttackAciton()
	{
		inAttack = false;
		animal.FireBullet();
	}

	/// <summary>
	/// Animals attack.
	/// </summary>
	/// <param name="attackStage">Attack stage:一级攻击 为0 二级攻击为1；无默认为0.  </param>
	public void AnimalAttack(int attackStage = 0)
	{
		// A squirrel skips the busy check and can restart an attack in the middle of another one.
		if (CanDoAttack () || isSquirrel == true) {
			if (attackStage == 0) {
				currentStageNormalizedTime = attackStage0NormalizedTime;
				PlayAni (AnimalAniType.attackStage1);
			} else if (attackStage == 1) {
				currentStageNormalizedTime = attackStage1NormalizedTime;
				PlayAni (AnimalAniType.attackStage2);	
			}
			doAniSampleing = true;
			inAttack = true;
		}else
		{
			// The attack is refused while the previous attack is still firing or still waiting for
			// its clip to end.
			Debug.Log("already in attack");
		}
	}
}
