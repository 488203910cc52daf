/*
 * Holds a zombie's ability flags and runs their timed behaviour with Invoke timers. Non-taxi
 * zombies repeatedly cast a short ray from the mouth; a hit that can be bitten triggers a bite
 * that pauses walking and resumes both walking and searching 2.5 seconds later. Taxi drivers
 * instead collect passengers, pausing while a door timer runs. OneFight and OneSuperFight damage
 * tagged bodies just ahead.
 */
using UnityEngine;

public class Perks : MonoBehaviour,IPool {
	
	public float taxiDoorOpenTime = 1.0f;
	private ZombieType zombieType;
	private Zombie zombie;
	public Transform mouseTrans;
	
	public bool inBiteing=false;
	
	public bool hasCollisionPerk=true;
	public bool hasTaxiPerk=false;
	public bool hasGeezerPerk=false;
	public bool hasBiteHumanPerk=false;
	
	public int passengerCount=0;
	public int passengerWorth=0;
	
	public bool inTakingPassenger = false;
	
	/// <summary>
	/// CancelInvoke with no name stops every pending timer, including the search loop and a running
	/// EndBite or CloseTaxiDoor.
	/// </summary>
	public void DisActive()
	{
		CancelInvoke();
		this.enabled = false;

		if(zombieType==ZombieType.TaxiDriver)
		{
			ResetTaxiZombie();
		}
		else
		{
			RemovePerk(PerkType.BiteHuman);
		}
		
		inBiteing=false;
	}
	
	public void ReActive()
	{
		this.enabled = true;
		
		if(zombieType!=ZombieType.TaxiDriver)
		{
			AddPerk(PerkType.BiteHuman);
		}
		inBiteing=false;
	}
	
	public void InitFromZombieType(ZombieType zt,Zombie zb)
	{
		zombieType = zt;
		zombie = zb;
		
		inTakingPassenger = false; //to avoid some bug...
		
		if(zt==ZombieType.TaxiDriver)
		{
			AddPerk(PerkType.TaxiPerk);
			ResetTaxiZombie();
		}
		else
		{
			AddPerk(PerkType.BiteHuman);
			
			mouseTrans = zombie.mouseTrans;
		}
	}
	
	private void ResetTaxiZombie()
	{
		passengerCount=0;
		passengerWorth=0;
		
		inTakingPassenger=false;
	}
	
	
	
	/// <summary>
	/// The BiteHuman flag guard keeps a second InvokeRepeating from starting while a search loop
	/// already runs.
	/// </summary>
	public void AddPerk(PerkType pk)
	{
		switch(pk)
		{
		case PerkType.CollisionPerk:
			hasCollisionPerk=true;
			break;
		case PerkType.GeezerPerk:
			hasGeezerPerk=true;
			break;
		case PerkType.TaxiPerk:
			hasTaxiPerk=true;
			zombie.taxiTriggerObj.SetActive(true);
			break;
		case PerkType.BiteHuman:
			if(!hasBiteHumanPerk)
			{
				hasBiteHumanPerk=true;
				BenginSearchHuman();
			}
			break;
		default:
			break;
		}
	}
	
	public void RemovePerk(PerkType pk)
	{
		switch(pk)
		{
		case PerkType.CollisionPerk:
			hasCollisionPerk=false;
			break;
		case PerkType.GeezerPerk:
			hasGeezerPerk=false;
			break;
		case PerkType.TaxiPerk:
			hasTaxiPerk=false;
			zombie.taxiTriggerObj.SetActive(false);
			break;
		case PerkType.BiteHuman:
			if(hasBiteHumanPerk)
			{
				hasBiteHumanPerk=false;
				EndSearchHuman();
			}
			break;
		default:
			break;
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(hasCollisionPerk&&other.tag=="human")
		{
		}
	}
	
	/// <summary>
	/// The first passenger starts the door timer; each later one restarts it, so the door closes
	/// taxiDoorOpenTime after the last passenger. With 1.0, passengers at 0 s and 0.6 s close it at
	/// 1.6 s.
	/// </summary>
	public void TakePassenger(Zombie zb)
	{	
		if(zb.zombieType!=ZombieType.TaxiDriver)
		{
			int worth = zb.worth;//to ensure the zombie worth is still right when the zombie is passenger...
			
			passengerCount++;
			passengerWorth+=worth;
			zb.TakeACab();
			
			zombie.PauseWalk();
			
			if(!inTakingPassenger)
			{
				OpenTaxiDoor();
			}
			else
			{
				CancelInvoke("CloseTaxiDoor");
				Invoke("CloseTaxiDoor",taxiDoorOpenTime);
			}
		}
	}
	
	private void OpenTaxiDoor()
	{
		zombie.PauseWalk();
		inTakingPassenger=true;
		Invoke("CloseTaxiDoor",taxiDoorOpenTime);
	}
	
	private void CloseTaxiDoor()
	{
		inTakingPassenger=false;
		zombie.RestartWalk();
	}
	
	public void OneFight()
	{
		// Facing comes from the sign of localScale.x: a positive scale points along -x and a
		// negative one along +x, then rotated into world space.
		Vector3 forward = transform.TransformDirection(Vector3.right*-1*Mathf.Sign(transform.localScale.x));
		
		RaycastHit[] hits;
		LayerMask lm = 1<<8;
		// Hits everything on layer 8 within 0.5 units, so several bodies in a line can each take
		// damage.
		hits = Physics.RaycastAll(transform.position,forward,0.5f,lm);
		
		for(int i=0;i<hits.Length;i++)
		{
			RaycastHit hit = hits[i];
			Debug.DrawLine(transform.position,hit.point,Color.blue);
			if(hit.transform.tag=="human"||hit.transform.tag=="zombie"||hit.transform.tag=="humanNeck")
			{
				Debug.DrawLine(transform.position,hit.point,Color.cyan);
				// The tagged hit box sits three levels below its LifeBody.
				LifeBody lb = hit.transform.parent.parent.parent.GetComponent<LifeBody>();
				DamageInfo di = new DamageInfo();
				di.debuffType = DebuffType.Empty;
				di.hitRate=100;//make sure this will work
				if(lb)
				{
					lb.GotDamage(di,false,true,BulletType.Nut);
				}
			}
		}
	}
	
	//when the zombie is cityManager, when it running, it can run over people
	public void OneSuperFight()
	{
		Vector3 forward = transform.TransformDirection(Vector3.right*-1*Mathf.Sign(transform.localScale.x));
		
		RaycastHit[] hits;
		LayerMask lm = 1<<8;
		hits = Physics.RaycastAll(transform.position,forward,0.5f,lm);
		
		for(int i=0;i<hits.Length;i++)
		{
			RaycastHit hit = hits[i];
			Debug.DrawLine(transform.position,hit.point,Color.blue);
			if(hit.transform.tag=="human"||hit.transform.tag=="zombie"||hit.transform.tag=="humanNeck")
			{
				Debug.DrawLine(transform.position,hit.point,Color.cyan);
				// The tagged hit box sits three levels below its LifeBody.
				LifeBody lb = hit.transform.parent.parent.parent.GetComponent<LifeBody>();
				DamageInfo di = new DamageInfo();
				// Differs from OneFight by the Deadly debuff and a sound for each body found.
				di.debuffType = DebuffType.Deadly;
				di.hitRate=100;//make sure this will work
				if(lb)
				{
					lb.GotDamage(di,false,true,BulletType.Nut);
					zombie.gl.soundManager.HittedSound(HittedSoundType.HittedByCityManager);
				}
			}
		}
	}
	
	
	private void BenginSearchHuman()
	{
		if(zombie.zombieType!=ZombieType.TaxiDriver)
		{
			// Probes every 0.03 seconds, starting at once.
			InvokeRepeating("SearchHumanToBite",0,0.03f);
		}
	}
	
	public void SearchHumanToBite()
	{
		Vector3 forward = transform.TransformDirection(Vector3.right*-1*Mathf.Sign(transform.localScale.x));
		
		RaycastHit hit;
		LayerMask lm = 1<<9;
		
		// Only layer 9 within 0.1 units of the mouth counts.
		if (Physics.Raycast(mouseTrans.position,forward,out hit, 0.1f,lm))
		{
			LifeBody body = hit.transform.GetComponent<LifeBody>();
			
            if(body.CanBeBite())
			{	
				BeginBiteHuman(body);
			}
		}
	}
	
	private void EndSearchHuman()
	{
		CancelInvoke("SearchHumanToBite");
	}
	
	/// <summary>
	/// Stopping the search here means one bite at a time; EndBite restarts it.
	/// </summary>
	private void BeginBiteHuman(LifeBody lb)
	{
		lb.BeingBite();
		EndSearchHuman();
		
		zombie.PauseWalk();
		
		zombie.gl.soundManager.ZombieAttackSound(ZombieAttackSoundType.Bite);
		
		Bite();
		
		inBiteing=true;
	}
	
	private void Bite()
	{
		zombie.PlayAni(AniType.AttackAni);
		Invoke("EndBite",2.5f);
	}
	
	private void EndBite()
	{
		inBiteing = false;
		zombie.RestartWalk();
		BenginSearchHuman();
	}
	
	/// <summary>
	/// Clears the flag and loop directly, so a later AddPerk(BiteHuman) starts searching again.
	/// </summary>
	public void Frozen()
	{
		CancelInvoke("EndBite");
		if(inBiteing)
		{
			inBiteing=false;
		}
			
		hasBiteHumanPerk = false;
		EndSearchHuman();
	}
	
}
