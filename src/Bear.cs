/*
 * Bear implementation of Animal. Init sets the type and life, hands itself to the animation
 * controller and caches the two skin materials. The level hooks swap the head and body textures
 * between the 0 and 1 sets. Stage 0 throws a normal sampled attack, and any other stage runs the
 * controller's timed super attack.
 */
using UnityEngine;

public class Bear : Animal {

	public ParticleSystem superPar1;
	public ParticleSystem superPar2;


	public override void Init()
	{
		MAnimalType = AnimalType.BearObj;
		LifeNum = 1000;
		acf.Init(this);	
		// Material index 1 is the head and index 0 is the body; the texture swaps below rely on
		// this order.
		headMaterial = skin.materials[1];
		bodyMaterial = skin.materials[0];
	}

	protected override void InitSmall() {						//小变中
		if(!hasInited)
		{
			Init();
		}
		headMaterial.mainTexture = head0img;
		bodyMaterial.mainTexture = body0img;
	}

	protected override void InitMid() {							//中变大
		if(!hasInited)
		{
			Init();
		}
		
		headMaterial.mainTexture = head1img;
		bodyMaterial.mainTexture = body1img;
	}

	protected override void InitBig() {									//大变猩猩
		
	}

	public override void ShowSuper()
	{
		superPar1.Play();
		superPar2.Play();
	} 

	void EndSuper()
	{
		superPar1.Stop();
		superPar2.Stop();
	}

	protected override void Throw(Transform bullet, int stage = 0) {			//熊的攻击方式
		
		
		if(acf)
		{
			// Stage 0 goes through the sampled attack, which ends in FireBullet. Any other stage
			// runs the timed super sequence and stops the super particles started by ShowSuper
			// straight away.
			if(stage == 0)
			{
				acf.AnimalAttack(0);		
			}
			else
			{
				acf.SuperBearAttack();
				EndSuper();
			}
			this.bullet = bullet;
			
		}
	}
	
	public override void FireBullet()
	{
		if(bullet)
		{
		}
	}
}
