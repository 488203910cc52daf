/*
 * Lion implementation of Animal. It sets its type and life at Start, writes its name to the label
 * at small level, and attacks only by playing its animalAni animation.
 */
using UnityEngine;

public class Lion : Animal {
	
	void Start()
	{
	
		MAnimalType = AnimalType.LionObj;
		LifeNum = 1000;
	}
	
	protected override void InitSmall() {									//小变中
		MUiLabel.text = "LION";
	}
	
	protected override void InitMid() {										//中变大
		
	}
	
	protected override void InitBig() {										//大变猩猩
		
	}
	
	protected override void Throw(Transform bullet,int stage = 0) {								//狮子喊叫 播放动画
		// The animation controller is not used here, so nothing calls FireBullet from an attack.
		if(AnimalAni != null) {
			AnimalAni.playerAni();									//动画播放
		}
		
	}

	public override void FireBullet()
	{
		Debug.Log("we send out the bullet");
		if(bullet)
		{
		}
	}
}
