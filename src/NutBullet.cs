/*
 * A thrown nut. StartNut resets its flags, picks a hit rate from this player's bullet size, and
 * tweens it linearly by (0,-5,0) at a speed the card manager derives from 7.2. The first zombie or
 * human it touches takes damage at that rate after battery and card modifiers, and if the damage
 * lands a particle spawns from the Zombies pool. The nut then returns to its pool, as it also does
 * on a dead zone or when the tween completes. hasDead ensures BulletEnded despawns it at most once
 * per flight.
 */
using UnityEngine;

public class NutBullet : Bullet
{
		public enum SendPlayer
		{
				Player1,
				Player2
		}

		/// <summary>
		/// Blocks a second hit in the same flight; StartNut clears it.
		/// </summary>
		private bool hasHitted = false;
		/// <summary>
		/// Base hit rate: 40, 45 or 20 by size, or 90 when IsSuper is set to true.
		/// </summary>
		private int animalRate;

		public GameObject SlicedSprite;

		public bool hasDead = false;

		private bool isSendBullet;
    
		public SendPlayer Shotter;

		public BatteryAction MBatteryAction;
		public Vector3 direction;
		public CardManager _cardmanager;
		private bool isSuper = false;
		/// <summary>
		/// setSize, run by StartNut, writes the size rate over the 90, so the 90 holds only if
		/// IsSuper is set after StartNut. Setting false leaves the rate unchanged.
		/// </summary>
		public bool IsSuper {
				get {
						return isSuper;		
				}
				set {
						isSuper = value;
						if (value) {
								animalRate = 90;
						}
				}
		}
		private SpawnPool particlePool;
		public TrailRenderer trail;
    
		private SpawnPool pool;
    
		void Start ()
		{
				// The particle pool is looked up by name once and reused for every hit.
				particlePool = PoolManager.Pools ["Zombies"];
		}
    
		void OnSpawned ()
		{

		}

		public void StartNut ()
		{
				InitBulletState ();

				hasHitted = false;
				hasDead = false;
				float orgTimeCount = 7.2f;

				float speed = _cardmanager.bulletTime (orgTimeCount, Shotter == SendPlayer.Player1);
        
				iTween.MoveBy (gameObject, iTween.Hash ("amount", new Vector3 (0, -5, 0), 
						"speed", speed, 
						"easetype", iTween.EaseType.linear, 
						"oncomplete", "BulletEnded", 
						"oncompletetarget", gameObject));
		}

		void EnableTrail ()
		{
				if (trail) {
						trail.gameObject.SetActive (true);
				}
		}

		void OnDespawned ()
		{
				if (hasDead) {
						iTween.Stop (gameObject);
				}
		}
    
		private void InitBulletState ()
		{
				// Only the first damage call of a flight passes true, because SloveHit clears this
				// flag.
				isSendBullet = true;
        
				// Found once by the "observer" tag and kept across pool reuses.
				if (!_cardmanager) {
						_cardmanager = GameObject.FindGameObjectWithTag ("observer").GetComponent<CardManager> (); 
				}
				hasHitted = false;
				setSize ();
		}
    
		private void setSize ()
		{
				// Size 0 gives 40, 1 gives 45 and 2 gives 20; any other value keeps the previous
				// rate.
				switch (getValuceByPlayer (DataManage.bulletSize_Player1, DataManage.bulletSize_Player2)) {
						case 0:
								animalRate = 40;
								break;
						case 1:
								animalRate = 45;
								break;
						case 2:
								animalRate = 20;
								break;
				}
		}
    
		private int getValuceByPlayer (int player1Value, int player2Value)
		{
				switch (Shotter) {
						case SendPlayer.Player1:
								return player1Value;
						case SendPlayer.Player2:
								return player2Value;
				}
				// Reached only for a value outside the two enum members.
				return 0;
		}
    
		void OnTriggerEnter (Collider other)
		{
				if (!hasHitted) {
						// Only the first contact of a flight counts. The knife check below runs on
						// every contact, even after a hit.
						if (other.tag == "zombie" || other.tag == "human") {
								if (other.tag == "zombie") {
										SloveHit (other);

								} else {
										SloveHit (other, false);
								}
                
								hasHitted = true;
								BulletEnded ();
						} else if (other.tag == "deadZone") {
								BulletEnded ();
						}
				}
        
				if (other.tag == "zombieKnife") {
						other.GetComponent<ZombieKnife> ().HitByBullet ();
				}
		}
    
		private void SloveHit (Collider other, bool isZombie = true)
		{
				// Expects the LifeBody three parents above the hit collider.
				LifeBody lifeBody = other.transform.parent.parent.parent.GetComponent<LifeBody> ();
				DamageInfo info = new DamageInfo ();
        
				// For example, rate 45 with a battery reduction of 5 gives 40 before the three
				// card modifiers.
				int tmpHitRate = animalRate - getValuceByPlayer (BatteryAction.reduceHitRate_Player1, BatteryAction.reduceHitRate_Player2);
				int tmpHitRate2 = _cardmanager.doubleHit (tmpHitRate, Shotter == SendPlayer.Player1);
				int tmpHitRate3 = _cardmanager.setReduceHitRate (tmpHitRate2, Shotter == SendPlayer.Player1);
				int tmpHitRate4 = _cardmanager.beDazzled (tmpHitRate3, Shotter == SendPlayer.Player1);

				info.hitRate = tmpHitRate4;
				info.debuffType = DebuffType.Empty;
				info.fromBottomPlayer = (Shotter == SendPlayer.Player1);
        
				// The particle spawns only when GotDamage returns true.
				if (lifeBody.GotDamage (info, isSendBullet, false, BulletType.Nut)) {
						DoAttackParticle (isZombie);
				}
        
        
				isSendBullet = false;
		}

		private void DoAttackParticle (bool isZombie = true)
		{
				Vector3 tmpPos = transform.position;
        
				if (!isZombie) {
						//human
						Transform particleTransition;
						particleTransition = particlePool.Spawn (particlePool.prefabs ["attack_bloodSpark"]);
						particleTransition.position = tmpPos;

				} else {

						Transform particleTransition;
						particleTransition = particlePool.Spawn (particlePool.prefabs ["effects_zombieDamage"]);
						particleTransition.position = tmpPos;
				}
		}
    
		private void BulletEnded ()
		{
				if (!hasDead) {
						hasDead = true;
						// Super nuts go back to the particle pool; the others return through the
						// battery.
						if (isSuper) {
								particlePool.Despawn (transform);

						} else {
								MBatteryAction.DestroySpawn (transform);
						}
				} else {
						Debug.Log ("twice");
				}
		}

		/// <summary>
		/// Stops the flight, turns the nut 130 to 229 degrees about z and moves it a short way. The
		/// new tween has no oncomplete, so it does not end the nut.
		/// </summary>
		public override void BounceOff ()
		{
				iTween.Stop (gameObject);
				transform.Rotate (new Vector3 (0, 0, Random.Range (130, 230)));
				float orgTimeCount = 0.59999996f;
        
				float speed = _cardmanager.bulletTime (orgTimeCount, Shotter == SendPlayer.Player1);
				iTween.MoveBy (gameObject, iTween.Hash ("amount", new Vector3 (0, -5, 0), 
						"speed", speed));

		}
}
