/*
 * A rocket bullet. OnSpawned sets its hit rate from this player's bullet size and resets its
 * flags. FlyToGoal sends it in a straight line to its player's target point, where explode stops
 * the tail, plays the sound and blast, and damages every zombie or human in a small sphere. If it
 * hits nobody it resets BatteryAction.beSet to 0. One second later DestroyItself unlocks the
 * battery and despawns the rocket through it.
 */
using UnityEngine;

public class RocketBullet : MonoBehaviour
{
		public enum SendPlayer
		{
				Player1,
				Player2
		}

		public GameObject ObjFirePrefab;
		private Quack _quack;
		public int animalRate;
		public CardManager _cardmanager;
		/// <summary>
		/// The tween speed is 300 × 0.02 = 6.
		/// </summary>
		private float moveSpeed = 300f;
		private bool isSendBullet;
		private bool isNoMeetZombie;
		public SendPlayer Shotter;
		public BatteryAction MBatteryAction;

		public ParticleSystem fireTailEffect;
		public ParticleSystem bombEffect;

		public SoundManager soundManager;

		void OnSpawned ()
		{
				setSize ();
				InitBulletState ();
		}

		private void InitBulletState ()
		{
				isSendBullet = true;
				isNoMeetZombie = true;
				if (!_cardmanager) {
						_cardmanager = GameObject.FindGameObjectWithTag ("observer").GetComponent<CardManager> ();
				} 
		}

		public void FlyToGoal()
		{
				// Player1 flies to pointOne and Player2 to pointTwo. The rocket's own z is kept,
				// so it moves only in x and y.
				Vector3 tmpPoint = (Shotter == SendPlayer.Player1) ? SingleDoubleManage.pointOne : SingleDoubleManage.pointTwo;
				tmpPoint.z = transform.position.z;
				iTween.MoveTo(
						gameObject,
						iTween.Hash("path", new Vector3[]{transform.position, tmpPoint},
	            	"easetype", iTween.EaseType.linear,
	            	"speed", moveSpeed * 0.02f,
	            	"oncomplete", "explode",
	            	"oncompletetarget", gameObject)
            	);
		}
    
		public void DestroyItself ()
		{
				if (MBatteryAction) {
						MBatteryAction.CanBeSend ();
						MBatteryAction.DestroySpawn (transform);
				}
		}
    
		private void setSize ()
		{
				// Size 0 gives 60, 1 gives 70 and 2 gives 90; any other value keeps the previous
				// rate.
				switch (getValuceByPlayer (DataManage.bulletSize_Player1, DataManage.bulletSize_Player2)) {
						case 0:
								animalRate = 60;
								break;
						case 1:
								animalRate = 70;
								break;
						case 2:
								animalRate = 90;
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
				return 0;
		}
    

		void explode ()
		{
				fireTailEffect.Stop ();
				fireTailEffect.Clear ();

				soundManager.EffectSound (EffectSoundType.BearRocketBomb);
				PlayBombEffect ();
        
				// Cleared before the scan, so every GotDamage call from a rocket passes false.
				isSendBullet = false;
				float radius = 0.2f;
        
				// Subtracting (0,0,-0.5) shifts the centre 0.5 along +z.
				Collider[] hitColliders = Physics.OverlapSphere (transform.position - new Vector3 (0, 0, -0.5f), radius);
        
				foreach (Collider col in hitColliders) {
						if (col.tag == "zombie" || col.tag == "human") {
								isNoMeetZombie = false;
								LifeBody body = col.transform.parent.parent.parent.GetComponent<LifeBody> ();
								DamageInfo info = new DamageInfo ();
                
								int tmpHitRate = animalRate - getValuceByPlayer (BatteryAction.reduceHitRate_Player1, BatteryAction.reduceHitRate_Player2);
								int tmpHitRate2 = _cardmanager.doubleHit (tmpHitRate, Shotter == SendPlayer.Player1);

								int tmpHitRate3 = _cardmanager.setReduceHitRate (tmpHitRate2, Shotter == SendPlayer.Player1);
								int tmpHitRate4 = _cardmanager.beDazzled (tmpHitRate3, Shotter == SendPlayer.Player1);
                
								info.hitRate = tmpHitRate4;
								info.debuffType = DebuffType.Empty;
								info.fromBottomPlayer = (Shotter == SendPlayer.Player1);
								body.GotDamage (info, isSendBullet, false, BulletType.Nut);
						}
				}
				// Tested after the overlap scan, so only a rocket that hit nothing resets it.
				if (isNoMeetZombie) {
						BatteryAction.beSet = 0;
				}
				// The despawn comes one second after the blast.
				Invoke ("DestroyItself", 1);
		}

		void PlayBombEffect ()
		{
				bombEffect.Play ();
		}
}
