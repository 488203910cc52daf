/*
 * A projectile thrown by a zombie at a battery. InitAndFire picks the target and battery by
 * direction, starts the spin and sends it with iTween. On arrival it applies a debuff to that
 * battery and destroys itself, and a player bullet can destroy it first.
 */
using UnityEngine;

public class ZombieKnife : MonoBehaviour {

	Vector3 targetPos;
	float bulletSpeed = 40;
	public BatteryAction ba;
	public bool isKnife;

	public bananaRotate br;

	public void ChangeRotateDirection()
	{
		// Negating the spin speed reverses the rotation direction.
		br.speedRotate*=-1;
	}

	public void InitAndFire(bool toBottom=true)
	{
		if(toBottom)
		{
			// When thrown toward the bottom, the projectile aims at y 0.8 and hits the battery
			// tagged "batteryBottom". Otherwise it aims at y -0.8 and hits "batteryTop".
			targetPos = new Vector3(0.0f,0.8f,0);
			GameObject battery = GameObject.FindGameObjectWithTag("batteryBottom");
			ba = battery.GetComponent<BatteryAction>();
		}
		else
		{
			targetPos = new Vector3(0.0f,-0.8f,0);
			GameObject battery = GameObject.FindGameObjectWithTag("batteryTop");
			ba = battery.GetComponent<BatteryAction>();
		}

		br.BeginRotate();

		FlyToGoal();
	}

	void FlyToGoal()
	{
		// 40 at the 0.02 s step gives 0.8.
		bulletSpeed*=0.02f;
		iTween.MoveTo(gameObject,iTween.Hash("position",targetPos,"speed",bulletSpeed,"easetype",iTween.EaseType.linear,
		                                     "oncomplete","HitTarget"));
	}

	void HitTarget()
	{
		//Send Damage out
		DamageInfo damageInfo = new DamageInfo();
		// A knife reduces money, and any other projectile reduces the hit rate; both use a hit
		// rate of 100.
		if(isKnife)
		{
			damageInfo.debuffType = DebuffType.ReduceMoney;
		}
		else
		{
			damageInfo.debuffType = DebuffType.ReduceHitRate;
		}

		damageInfo.hitRate = 100;
		ba.GotDamage(damageInfo);

		HitEffect();
		Destroy(gameObject);
	}

	void HitEffect()
	{
	}

	public void HitByBullet() 
	{
		// A hit by a bullet destroys the projectile without sending any damage.
		Destroy(gameObject);
	}
}
