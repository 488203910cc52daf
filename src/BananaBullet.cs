/*
 * Flies a pooled banana from its spawn point out around one side of its shooter's stored target
 * and back, then returns it to its battery. InitBulletState resets the flight flags on each spawn.
 * SendBullet builds the iTween path with GetCirclePoint. OnTriggerEnter damages zombies or humans
 * it touches, and iTweenComplete ends the flight and notifies the monkey and battery.
 */
using UnityEngine;
 
public class BananaBullet : Bullet { 
	
	public enum SendPlayer
	{
		Player1,
		Player2
	}

	Vector3 startPosition = new Vector3 (0, -0.8f, 0);
	public BatteryAction MBatteryAction;
	/// <summary>
	/// True kills zombies outright and gives humans a hit rate of 100; false rolls damage from
	/// animalRate and card effects. It also decides whether iTweenComplete lets the battery fire
	/// again.
	/// </summary>
	public bool isSuper = true;
	public int animalRate;
	public BananaBullet.SendPlayer Shotter;
	public bananaRotate BananaRotate;
	public CardManager _cardmanager;
	bool isSendBullet;
	/// <summary>
	/// Stays true until a zombie or human is touched; if it is still true at the end of the path,
	/// BatteryAction.beSet is zeroed.
	/// </summary>
	bool isNoMeetZombie;
	Monkey monkey;
	
	/// <summary>
	/// Write-only; when set, the monkey is told that the banana reached the end of its path.
	/// </summary>
	public Monkey Monkey
	{
		set{
			monkey = value;
		}
	}
	
	void OnSpawned()
	{
		InitBulletState ();
	}

	/// <summary>
	/// The path runs start, right side, target, left side, start at linear speed. The target is the
	/// static point the battery stored for this shooter, so Shotter must be set first.
	/// </summary>
	public void SendBullet(int attackStage = 0)
	{
		// Super stage bananas are drawn three times larger in x and y: 3 × 0.6 = 1.8 against the
		// normal 0.6.
		transform.localScale = Vector3.one * 0.6f;
		if (attackStage == 1) {
			transform.localScale = new Vector3(3f, 3f, 1f) * 0.6f;	
		}
		// Must be captured before GetCirclePoint, which measures from startPosition.
		startPosition=transform.position;
		float dis = 0.5f;
		Vector3 targetPos=(Shotter==SendPlayer.Player1)?SingleDoubleManage.pointOne:SingleDoubleManage.pointTwo;
		Vector3 leftPos = GetCirclePoint(targetPos, dis);
		Vector3 rightPos = GetCirclePoint(targetPos, dis,false);
		float speed = _cardmanager.bulletTime (2f, Shotter == SendPlayer.Player1,1);
		iTween.MoveTo (gameObject, 
		               iTween.Hash("path",new Vector3[] { startPosition,rightPos,targetPos,leftPos,startPosition },"speed",speed, "easetype", iTween.EaseType.linear,
		            "oncomplete", "iTweenComplete","oncompletetarget", gameObject));
	}
	
	void InitBulletState ()
	{
		isSendBullet = true;
		isNoMeetZombie = true;
		if(!_cardmanager)
			_cardmanager = GameObject.FindGameObjectWithTag("observer").GetComponent<CardManager>();
		BananaRotate.isRotate = true;
		setSize();
	}
	
	public void iTweenComplete()
	{
		isSendBullet = false;
		if (isNoMeetZombie)
			BatteryAction.beSet = 0;
		if (monkey) {
			monkey.BananaReachEnd();	
		}
		if (MBatteryAction) {
			BananaRotate.isRotate = false;
			// The battery blocks banana sends until this runs, so a banana that never finishes its
			// path leaves that battery unable to fire them; a super banana leaves it to ActualAttack.
			if (!isSuper)
				MBatteryAction.CanBeSend();
			MBatteryAction.DestroySpawn(transform);
		}
	}
	
	/// <summary>
	/// Returns the start-target midpoint pushed sideways by radius in the x-y plane. Example: start
	/// (0,0,0) and target (0,4,0) give a cross product of (4,0,0), so right is (0.5,2,0) and left
	/// is (-0.5,2,0). If start equals target, Normalize leaves zero and both points are the
	/// midpoint.
	/// </summary>
	Vector3 GetCirclePoint(Vector3 targetPos,float radius,bool isLeft = true){
		Vector3 line = targetPos - startPosition;
		line.z = 0;
		Vector3 addNormal = Vector3.Cross (line, Vector3.forward);
		addNormal.Normalize();
		if (isLeft) {
			addNormal*=-1;
		}
		addNormal*=radius;
		Vector3 midPoint = (targetPos + startPosition)*0.5f;
		return midPoint + addNormal;
	}
	
	/// <summary>
	/// Bullet sizes 0, 1 and 2 give base hit rates 55, 65 and 75; any other size leaves animalRate
	/// unchanged.
	/// </summary>
	void setSize()
	{
		int bulletSize=this.getValuceByPlayer (DataManage.bulletSize_Player1, DataManage.bulletSize_Player2);
		switch(bulletSize)
		{
		case 0:			
			this.animalRate=55;
			break;
		case 1:
			this.animalRate=65;
			break;
		case 2:
			this.animalRate=75;
			break;
		}
	}
	
	int getValuceByPlayer( int player1Value, int player2Value)
	{
		if (Shotter == SendPlayer.Player1) {
			return player1Value;	
		}
		return player2Value;
	}
	
	void OnTriggerEnter(Collider other) {
		if (other.tag == "zombie" || other.tag == "human") {
			isNoMeetZombie = false;
			if(isSuper)
			{
				if(other.tag == "zombie")
				{
					// The owning component sits three parents above the collider that was hit.
					Zombie zombie = other.transform.parent.parent.parent.GetComponent<Zombie>();
					zombie.gl.soundManager.HittedSound(HittedSoundType.HitByBanana);
					zombie.ShowDeadEffect();
					zombie.ZombieDead(Shotter == SendPlayer.Player1, false, false);
				}
				else if(other.tag == "human")
				{
					Human human = other.transform.parent.parent.parent.GetComponent<Human>();
					human.gl.soundManager.HittedSound(HittedSoundType.HitByBanana);
					DamageInfo damageInfo = new DamageInfo();
					damageInfo.hitRate = 100;
					damageInfo.debuffType = DebuffType.Empty;
					damageInfo.fromBottomPlayer = (Shotter == SendPlayer.Player1);
					human.GotDamage(damageInfo, false, false, BulletType.Nut);
				}
			}
			else
			{
				LifeBody lifeBody = other.transform.parent.parent.parent.GetComponent<LifeBody>();
				DamageInfo damageInfo = new DamageInfo();
				// Example: size 1 (65) less a reduction of 10 gives 55, which doubleHit,
				// setReduceHitRate and beDazzled then adjust in that order.
				int rate = animalRate-getValuceByPlayer(BatteryAction.reduceHitRate_Player1,BatteryAction.reduceHitRate_Player2);
				int rate1 = _cardmanager.doubleHit(rate, Shotter == SendPlayer.Player1);
				int rate2 = _cardmanager.setReduceHitRate(rate1, Shotter == SendPlayer.Player1);				
				damageInfo.hitRate = _cardmanager.beDazzled(rate2, Shotter == SendPlayer.Player1);
				damageInfo.debuffType = DebuffType.Empty;
				damageInfo.fromBottomPlayer = (Shotter == SendPlayer.Player1);
				lifeBody.GotDamage(damageInfo, isSendBullet, false, BulletType.Banana);
			}
		}
	}
	
	public override void BounceOff ()
	{
		
	}
}
