/*
 * Monkey implementation of Animal. The attack throws a banana bullet. Throw starts the sampled
 * attack through the controller, and the controller later calls FireBullet, which hides the held
 * banana and launches the BananaBullet from the hand. BananaReachEnd and ChangeToSuperBanana
 * decide which banana model shows in the hand after a throw. The inSuper flag lets one super throw
 * skip the next banana restore.
 */
using UnityEngine;

public class Monkey : Animal {
	
	public ParticleSystem prepareEffect;
	public ParticleSystem monkeyBallEffect;
	public GameObject banana;
	public GameObject superBanana;
	bool inSuper;
	/// <summary>
	/// A pool spawn callback: it resets the type, life, controller link, super flag and banana
	/// visibility for each reuse.
	/// </summary>
	void OnSpawned()
	{
		MAnimalType = AnimalType.MonkeyObj;
		LifeNum = 1000;
		acf.Init(this);		

		inSuper = false;

		banana.SetActive(true);
		superBanana.SetActive(false);
	}
	
	public override void Init()
	{
		// Material index 1 is the head and index 0 is the body; the texture swaps rely on this
		// order.
		headMaterial = skin.materials[1];
		bodyMaterial = skin.materials[0];
	}
	protected override void InitSmall() {
		Debug.Log("show small");
		if(!hasInited)
		{
			Init();
		}
		headMaterial.mainTexture = head0img;
		bodyMaterial.mainTexture = body0img;
	}
	
	protected override void InitMid() {
		Debug.Log("init mid");
		if(!hasInited)
		{
			Init();
		}
		headMaterial.mainTexture = head1img;
		bodyMaterial.mainTexture = body1img;
	}
	
	protected override void InitBig() {									//大变猩猩
	}
	
	protected override void Throw(Transform bullet,int stage = 0) {		//猴子的攻击方式

		if(AnimalAni != null) {
			AnimalAni.playerAni();									//动画播放
		}
		if(acf)
		{		

			// This only starts the attack. FireBullet comes later from the controller's Update, by
			// which time the bullet field below is set.
			acf.AnimalAttack(stage);
			if(stage == 1)
			{
				ShowBanana(false,true);
				PlayEffect(EffectType.MonkeyPrepareForSuper);
				// An Invoke delay of 0 runs the super-ball effect on a later frame, not inside
				// this call. The prepare effect stops after 2 s.
				Invoke("PlayMonkeySuperBallEffect",0.0f);
				Invoke("EndMonkeyPrepareEffect",2.0f);
			}
			this.bullet = bullet;
			
		}
	}
	
	public override void FireBullet()
	{
		// Only the normal banana is hidden on release. For stage 1, Throw has already hidden the
		// super banana.
		if(attackStage == 0)
		{
			ShowBanana(false,false);
		}

		if(bullet)
		{
			BananaBullet bb = bullet.GetComponent<BananaBullet>();
			bullet.position = handPos.position;
			if(bb)
			{
				bb.SendBullet(attackStage);
				// The back reference lets the bullet report its arrival through BananaReachEnd.
				bb.Monkey = this;
			}
		}
	}

	void EndMonkeyPrepareEffect()
	{
		PlayEffect(EffectType.MonkeyPrepareForSuper,false);
	}

	void PlayMonkeySuperBallEffect()
	{
		PlayEffect(EffectType.MonkeySuperBall);
	}

	public void PlayEffect(EffectType et,bool play = true)
	{
		switch(et)
		{
		case EffectType.MonkeyPrepareForSuper:
			if(play)
			{
				prepareEffect.Play();
			}
			else
			{
				prepareEffect.Stop();
			}
			break;
		case EffectType.MonkeySuperBall:
			monkeyBallEffect.Play();
			break;
		}
	}

	/// <summary>
	/// The super flag picks which model to change, and show sets its active state. With no
	/// arguments, the normal banana is shown.
	/// </summary>
	public void ShowBanana(bool show = true,bool super =false)
	{
		if(super)
		{
			superBanana.SetActive(show);
		}
		else
		{
			banana.SetActive(show);
		}
	}

	public void BananaReachEnd()
	{
		// After a super throw, the first arrival only clears the flag and the normal banana is not
		// shown again.
		if(inSuper)
		{
			inSuper = false;
		}
		else
		{
			ShowBanana();
		}
	}

	public override void ChangeToSuperBanana ()
	{
		inSuper = true;
		// After 0.9 s, the normal banana is swapped for the super one.
		Invoke("DelayShowSuperBanana",0.9f);
	}

	public void DelayShowSuperBanana()
	{
		ShowBanana(false);
		ShowBanana(true,true);
	}

}
