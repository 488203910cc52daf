/*
 * On spawn, speeds for the stone come from the card manager, it tweens toward the far point, and
 * it grows; growth completing calls scaleSmall, and the shrink completing calls DestroyItself.
 * That last step damages everyone within 0.4, spawns a fire object, releases the battery and
 * despawns through it, and shakes the parent Quack.
 */
using UnityEngine;

/// <summary>
/// Stone that arcs to the far side: it scales up, shrinks while it travels, then explodes when
/// the shrink ends.
/// </summary>
public class StoneBullet : MonoBehaviour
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
		private float moveSpeed;
		private float baseMoveSpeed = 1f;
		private float growSpeed;
		private float baseGrowSpeed = 0.3f;
		private bool isSendBullet;
		private bool isNoMeetZombie;
		public SendPlayer Shotter;
		public BatteryAction MBatteryAction;

		void OnSpawned ()
		{
				InitBulletState ();
				// DestroyItself calls DoQuack on this with no check, so a Quack must sit above the
				// stone.
				_quack = NGUITools.FindInParents<Quack> (gameObject);
				moveSpeed = _cardmanager.bulletTime (baseMoveSpeed, Shotter == SendPlayer.Player1, 1f);
				growSpeed = _cardmanager.bulletTime (baseGrowSpeed, Shotter == SendPlayer.Player1);
				// A stone below y = 0 heads for pointTwo, any other for pointOne.
				if (transform.position.y < 0) {
						iTween.MoveTo (gameObject, iTween.Hash ("path", new Vector3[]{transform.position, SingleDoubleManage.pointTwo}, "speed", moveSpeed));
				} else {
						iTween.MoveTo (gameObject, iTween.Hash ("path", new Vector3[]{transform.position, SingleDoubleManage.pointOne}, "speed", moveSpeed));
				}
				// Multiplies x and y scale by 5; completing this tween starts the shrink.
				iTween.ScaleBy (gameObject, iTween.Hash ("amount", new Vector3 (5f, 5f, 0), "speed", growSpeed, "oncomplete", "scaleSmall", "oncompletetarget", gameObject));
				// The rate is read only at the explosion, so setting it after the tweens start is
				// enough.
				setSize ();
		}

		private void InitBulletState ()
		{
				isSendBullet = true;
				isNoMeetZombie = true;
				if (!_cardmanager) {
						_cardmanager = GameObject.FindGameObjectWithTag ("observer").GetComponent<CardManager> (); 
				}
		}

		/// <summary>
		/// Shrinks x and y to 0.4 of the grown size, so 5 × 0.4 leaves the stone twice its starting
		/// scale.
		/// </summary>
		public void scaleSmall ()
		{
				// The shrink speed is the move speed less the grow speed and 0.1, e.g. 1 - 0.3 - 0.1 = 0.6.
				iTween.ScaleBy (gameObject, iTween.Hash ("amount", new Vector3 (0.4f, 0.4f, 0), "speed", moveSpeed - growSpeed - 0.1f, "oncomplete", "DestroyItself", "oncompletetarget", gameObject));
		}

		public void DestroyItself ()
		{
				// explode runs while isSendBullet is still true, so every body in the blast gets
				// true; the rocket passes false instead.
				explode ();
				// Checked after explode, so only a stone that hit nothing resets it.
				if (isNoMeetZombie) {
						BatteryAction.beSet = 0;
				}
				isSendBullet = false;
				// A fresh fire object is instantiated, not pooled, 0.1 toward -z.
				Instantiate (ObjFirePrefab, transform.position + new Vector3 (0, 0, -0.1f), Quaternion.identity);
				if (MBatteryAction) {
						MBatteryAction.CanBeSend ();
						MBatteryAction.DestroySpawn (transform);
				}
				_quack.DoQuack ();
		}
    
		private void setSize ()
		{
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
				// Radius 0.4, twice the rocket's.
				float radius = 0.4f;
				Collider[] hitColliders = Physics.OverlapSphere (transform.position, radius);
				foreach (Collider col in hitColliders) {
						if (col.tag == "zombie" || col.tag == "human") {
								isNoMeetZombie = false;
								LifeBody body = col.transform.parent.parent.parent.GetComponent<LifeBody> ();
								DamageInfo info = new DamageInfo ();
								Debug.Log ("Bear animalRate is:" + animalRate);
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
		}
}
