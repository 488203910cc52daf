/*
 * Runs one player's launcher. It keeps a play clock, an energy bar and the animal sitting on the
 * battery, which it spawns from a per-player pool while showing that animal's bullet price.
 * ChangeAnimal and the size buttons write the chosen size into circleIndex and into a static
 * per-player field, which bullet scripts read when they are spawned. Each shot adds energy; when
 * EngerChagneEvent reports a full bar, UseLion saves the current animal and size and enters super
 * mode, and LionToOther restores them. Start must set the pool name and create the pool before any
 * animal is shown, since every show spawns from it.
 */
using UnityEngine;

public class DataManage : MonoBehaviour
{
		/// <summary>
		/// Chooses the pool name in Start and which static bullet-size field SetSizeIndex writes.
		/// </summary>
		public enum PoolType
		{
				Player1,
				Player2
		}

		public UILabel TimeLabel;
		/// <summary>
		/// Seconds since controlTime, raised by one on each AddTime tick.
		/// </summary>
		private int _realTime;
		 
		public UILabel GoldPriceLabel;

		public GameObject  BatteryObj;
		private Transform BatteryTransform;
    
		public BatteryAction MBatteryAction;
		/// <summary>
		/// Current animal in the cycle: 0 squirrel, 1 monkey, 2 bear. The lion's 3 is only passed
		/// to ShowAnimal and never stored here.
		/// </summary>
		private int _index;
    
		private SpawnPool pool;
		private string poolName;
    
		public AnimalType mAnimalType;
    

		public GameObject SquirrelObj;
		public GameObject MonkeyObj;
		public GameObject BearObj;
		public GameObject LionObj;
    
		public PoolType mPoolType;
    
		/// <summary>
		/// Component of the animal last spawned from the pool. Size changes, super mode and
		/// SendBullet all act on it, so a ShowNut, ShowBanana or ShowStone call must have set it
		/// first.
		/// </summary>
		private Animal MAnimal;
        
		public bool isEnegyFull = false;
		public UISlider EnengySlder;
    
		/// <summary>
		/// The slider runs from 0 to 1, so each shot moves it one hundredth of the way.
		/// </summary>
		private float addedEnegyPerOneBullet = 0.01f;
    
		/// <summary>
		/// Static so that bullets, which hold no reference to this component, can read their own
		/// player's size in setSize. Two DataManage objects with the same PoolType would write the
		/// same field.
		/// </summary>
		public static int bulletSize_Player1 = 0;
		public static int bulletSize_Player2 = 0;
    
		/// <summary>
		/// Copy of the slider value, refreshed each second while the bar is not full and zeroed by
		/// ClearEnergy.
		/// </summary>
		public float Value;
    
		/// <summary>
		/// True from UseLion until LionToOther. While set, size changes are blocked and SendBullet
		/// passes super index 1.
		/// </summary>
		private bool inSuperAttackMode = false;
    
		public WidgetsManager widgetsManager;

		public TutorialManager tutorialManager;

		/// <summary>
		/// orgIndex and orgSize are saved by UseLion for LionToOther. Both start at 0, so a
		/// LionToOther with no lion before it, as in OnDisable, returns to squirrel size 0.
		/// </summary>
		private int orgIndex;
		private int orgSize;

		/// <summary>
		/// Current bullet size. The add and reduce helpers keep it between 0 and 1, though the show
		/// methods accept 2.
		/// </summary>
		public int circleIndex;

		// Use this for initialization
		void Start ()
		{
				// init zeroes the slider and starts the repeating energy poll; OnEnable, which runs
				// before Start, has already called it once.
				init ();
      
				// Each player gets its own pool name, so the two launchers spawn into separate
				// pools.
				switch (mPoolType) {
						case PoolType.Player1:
								poolName = "DateMangerPlayer1";
								break;
						case PoolType.Player2:
								poolName = "DateMangerPlayer2";
								break;
				}
				// Cached before CreatePools, which parents the pool group under it, and before
				// ShowNut, which spawns at its position.
				BatteryTransform = BatteryObj.transform;
				CreatePools ();
				ShowNut (0);
      
				// The clock starts from 0 here and ticks once per second.
				controlTime ();
		}

		void init ()
		{
				EnengySlder.sliderValue = 0;
				InvokeRepeating ("AddEengerByTime", 0, 1f);
		}
    
		void OnEnable ()
		{
				// Toggling the pool object off and on re-runs its activation before a fresh
				// squirrel is spawned, and the animal cycle starts again from it; on the first
				// enable the pool does not exist yet and Start handles it.
				if (pool) {
						pool.gameObject.SetActive (false);
						pool.gameObject.SetActive (true);
						_index = 0;
						mAnimalType = AnimalType.Squirrel;
						ShowNut (0);
				}
				init ();
		}
    
		void OnDisable ()
		{
				// Leaves super mode and sets the battery back to the saved animal's bullet. Then
				// every pooled animal is despawned and the energy poll stops.
				LionToOther ();
				DestroySpawn ();
				CancelInvoke ("AddEengerByTime");
		}

		/// <summary>
		/// Only mirrors the slider into Value; energy itself is added in SendBullet.
		/// </summary>
		public void AddEengerByTime ()
		{
				if (!isEnegyFull) {
						Value = EnengySlder.sliderValue;
				}
		}
    
		public void ClearEnergy ()
		{
				EnengySlder.sliderValue = 0;
				Value = 0;
		}

		public void EngerChagneEvent (float enegerNum)
		{
				// Counts as full only within float.Epsilon of 1, so a value of 0.99 does not
				// trigger the lion.
				isEnegyFull = System.Math.Abs (enegerNum - 1) < float.Epsilon;
				if (isEnegyFull) {
						UseLion ();
				}
		}

		private void controlTime ()
		{
				_realTime = 0;
				InvokeRepeating ("AddTime", 0, 1f);
		}
    
		private void AddTime ()
		{
				_realTime++;
				ShowTime ();
		}
    
		private void ShowTime ()
		{
				if (TimeLabel) {
						// For example, 125 seconds gives 125/60 = 2 and 125%60 = 5, shown as
						// "02:05".
						TimeLabel.text = string.Format ("{0:00}", _realTime / 60) + ":" + string.Format ("{0:00}", _realTime % 60);
				}
		}
    
		public void ResetTime ()
		{
				// Only zeroes the counter. The label keeps its old text until the next tick, which
				// shows "00:01".
				_realTime = 0;
		}
    
		public void ChangeAnimal ()
		{
				bool shouldShowBig = false;

				// While the bar is full the animal cannot be changed.
				if (isEnegyFull) {
						return;
				}

				// finish tutorial when use animalPool to change animal
				tutorialManager.FinishTutorial (TutorialCard.Animalpool);

				// Cycle order is 0 squirrel, 1 monkey, 2 bear, then back to 0. Only the step to
				// the monkey checks unlock cards: with its size-0 card locked, an unlocked size-1
				// card shows size 1, else the bear is tried the same way; with all four locked only
				// the unlock tip shows.
				var nextIndex = _index + 1;
				// Size-0 and size-1 cards are numbered n*2 and n*2+1 for animal n, so the monkey's
				// cards are 2 and 3 and the bear's are 4 and 5.
				if (nextIndex <= 2 && !ShopItemDataManager.GetLockStateForAnimalCard (nextIndex * 2) && nextIndex == 1) {
						if (!ShopItemDataManager.GetLockStateForAnimalCard (nextIndex * 2 + 1)) {

								if (!ShopItemDataManager.GetLockStateForAnimalCard ((nextIndex + 1) * 2)) {
										if (!ShopItemDataManager.GetLockStateForAnimalCard ((nextIndex + 1) * 2 + 1)) {
												ShowUnlockAnimalInfo ();
												return;
										} else {
												shouldShowBig = true;
												// With this increment and the one below, 0 becomes
												// 2: the bear is shown at size 1.
												_index++;
										} 
								} else {
										// 0 becomes 2 here and below: the bear is shown at size 0.
										_index++;
								}
						} else {
								// _index becomes 1 below, so the monkey is shown at size 1.
								shouldShowBig = true;
								Debug.Log ("二阶");
						}
				}
				_index++;
				// From the bear, 2 + 1 = 3 wraps back to the squirrel at 0.
				if (_index > 2) {
						_index = 0;
				}
				ClearEnergy ();
				// A shot the old animal had not thrown yet would keep the battery locked.
				MBatteryAction.CanBeSend ();
				if (shouldShowBig) {
						ShowAnimal (_index, 1);
				} else {
						ShowAnimal (_index);
				}
      
				// Sets the size again, because a show method skips SetSizeIndex when its prefab is
				// unassigned.
				ResetSizeIndex (shouldShowBig);
		}
    
		/// <summary>
		/// With shouldDestroy, despawns the current animal and spawns the new one at the given
		/// size. Without it, only the battery's bullet type changes and the spawned animal stays.
		/// Index 3 neither despawns nor changes mAnimalType, so the animal from before the lion
		/// stays recorded.
		/// </summary>
		private void ShowAnimal (int animalIndex, int size = 0, bool shouldDestroy = true)
		{
				if (animalIndex != 3 && shouldDestroy) {
						DestroySpawn ();
				}
        
				switch (animalIndex) {
						case 0:
								if (shouldDestroy) {
										ShowNut (size);
								} else {
										MBatteryAction.changeNut ();
								}
								mAnimalType = AnimalType.Squirrel;
								break;
						case 1:
								if (shouldDestroy) {
										ShowBanana (size);
								} else {
										MBatteryAction.changeBanana ();
								}
								mAnimalType = AnimalType.Monkey;
								break;
						case 2:
								if (shouldDestroy) {
										ShowStone (size);
								} else {
										MBatteryAction.changeStone ();
								}
								mAnimalType = AnimalType.Bear;
								break;
						case 3:
								ShowLion ();
								break;
				}
		}

		private void ShowUnlockAnimalInfo ()
		{
				// pop up window with infomation
				widgetsManager.ShowTipWindow ("此动物尚未解锁，请至商店界面解锁此动物", 4f);
		}

		/// <summary>
		/// Saves the index and size, then switches the battery to the lion bullet. ShowSuper runs
		/// on the animal still in the pool, because ShowAnimal(3) does not despawn it.
		/// </summary>
		public void UseLion ()
		{
				orgIndex = _index;
				orgSize = circleIndex;
        
				inSuperAttackMode = true;
				ShowAnimal (3, 0, true);
				MAnimal.ShowSuper ();
        
				// mAnimalType still names the animal from before the lion.
				if (mAnimalType == AnimalType.Monkey) {
						MAnimal.ChangeToSuperBanana ();
				} 
		}
    
		public void AddAnimalIndex ()
		{
				if (!inSuperAttackMode) {
						// The size moves by one and is clamped to 0..1 before ChangeAnimalSize
						// checks whether it is unlocked.
						ChangeAnimalSize (CircleIndexAdd ());
				}
		}
    
		public void ReduceAnimalIndex ()
		{
				if (!inSuperAttackMode) {
						ChangeAnimalSize (CircleIndexReduce ());
				}
		}

		private void ResetSizeIndex (bool shouldShowBig = false)
		{
				if (shouldShowBig) {
						SetSizeIndex (1);
			
				} else {
						SetSizeIndex (0);
				}
		}

		/// <summary>
		/// Keeps circleIndex and this player's static field equal; bullets read the static field
		/// when they spawn.
		/// </summary>
		private void SetSizeIndex (int sizeIndex)
		{
				circleIndex = sizeIndex;
				switch (mPoolType) {
						case PoolType.Player1:
								bulletSize_Player1 = sizeIndex;
								break;
						case PoolType.Player2:
								bulletSize_Player2 = sizeIndex;
								break;
				}
		}
    
		private int CircleIndexAdd ()
		{
				circleIndex++;
				// At 1, a further press stays at 1, so size 2 is never reached through these
				// buttons.
				if (circleIndex > 1) {
						circleIndex = 1;
				}
				return circleIndex;
		}
    
		private int CircleIndexReduce ()
		{
				circleIndex--;
				if (circleIndex < 0) {
						circleIndex = 0;
				}
				return circleIndex;
		}
    
		/// <summary>
		/// Switches the battery bullet, then spawns the squirrel at the battery's pose at scale
		/// 0.61 and shows the matching price tier. If SquirrelObj is unassigned, nothing spawns and
		/// MAnimal keeps the previous animal. A size outside 0..2 leaves the label and look
		/// unchanged but is still stored.
		/// </summary>
		private void ShowNut (int size)
		{
				MBatteryAction.changeNut ();
				if (SquirrelObj) {
						var tmpTrans = pool.Spawn(SquirrelObj.transform, BatteryTransform.position, BatteryTransform.rotation);
					tmpTrans.transform.localScale = new Vector3(0.61f, 0.61f, 0.61f);
						MAnimal = tmpTrans.gameObject.GetComponent<Squirrel> ();
            
						switch (size) {
								case 0:
										GoldPriceLabel.text = GoldManage.squirrelBulletPrice1 + string.Empty;
										MAnimal.ShowSmall ();
										break;
								case 1:
										GoldPriceLabel.text = GoldManage.squirrelBulletPrice2 + string.Empty;
										MAnimal.ShowMid ();
										break;
								case 2:
										GoldPriceLabel.text = GoldManage.squirrelBulletPrice3 + string.Empty;
										MAnimal.ShowBig ();
										break;
						}
            
						SetSizeIndex (size);
				}
		}
    
		/// <summary>
		/// Same steps as ShowNut, using the monkey prefab and monkey prices.
		/// </summary>
		private void ShowBanana (int size)
		{
				MBatteryAction.changeBanana ();
				if (MonkeyObj) {
						var tmpTrans = pool.Spawn (MonkeyObj.transform, BatteryTransform.position, BatteryTransform.rotation);
					tmpTrans.transform.localScale = new Vector3(0.61f, 0.61f, 0.61f);

						MAnimal = tmpTrans.gameObject.GetComponent<Monkey> ();
            
						switch (size) {
								case 0:
										GoldPriceLabel.text = GoldManage.monkeyBulletPrice1 + string.Empty;
										MAnimal.ShowSmall ();
										break;
								case 1:
										GoldPriceLabel.text = GoldManage.monkeyBulletPrice2 + string.Empty;
										MAnimal.ShowMid ();
										break;
								case 2:
										GoldPriceLabel.text = GoldManage.monkeyBulletPrice3 + string.Empty;
										MAnimal.ShowBig ();
										break;
						}
            
						SetSizeIndex (size);
				}
		}
    
		/// <summary>
		/// Same steps as ShowNut, using the bear prefab and bear prices.
		/// </summary>
		private void ShowStone (int size)
		{
				MBatteryAction.changeStone ();
				if (BearObj) {
						var tmpTrans = pool.Spawn (BearObj.transform, BatteryTransform.position, BatteryTransform.rotation);
					tmpTrans.transform.localScale = new Vector3(0.61f, 0.61f, 0.61f);

						MAnimal = tmpTrans.gameObject.GetComponent<Bear> ();
            
						switch (size) {
								case 0:
										GoldPriceLabel.text = GoldManage.bearBulletPrice1 + string.Empty;
										MAnimal.ShowSmall ();
										break;
								case 1:
										GoldPriceLabel.text = GoldManage.bearBulletPrice2 + string.Empty;
										MAnimal.ShowMid ();
										break;
								case 2:
										GoldPriceLabel.text = GoldManage.bearBulletPrice3 + string.Empty;
										MAnimal.ShowBig ();
										break;
						}
            
            
						SetSizeIndex (size);
				}
		}
    
		private void ChangeAnimalSize (int size)
		{
				if (!inSuperAttackMode) {
						// The tutorial card is finished even when the unlock check below fails.
						tutorialManager.FinishTutorial (TutorialCard.BulletSize);

						if (ShopItemDataManager.CanUseThisAnimal (mAnimalType, size)) {
								switch (size) {
										case 0:
												MAnimal.ShowSmall ();
												break;
										case 1:
												MAnimal.ShowMid ();
												break;
										case 2:
												MAnimal.ShowBig ();
												break;
								}
								SetSizeIndex (size);
								GoldPriceLabel.text = GetBulletPrice (mAnimalType, size) + string.Empty;
						} else {
								ShowUnlockAnimalInfo ();
						}
				}
		}
    
		/// <summary>
		/// An unknown animal or size logs an error and returns 0.
		/// </summary>
		public int GetBulletPrice (AnimalType at, int size)
		{
				int price = 0;
				switch (at) {
						case AnimalType.Squirrel: 
								switch (size) {
										case 0:
												price = GoldManage.squirrelBulletPrice1;
												break;
										case 1:
												price = GoldManage.squirrelBulletPrice2;
												break;
										case 2:
												price = GoldManage.squirrelBulletPrice3;
												break;
										default:
												Debug.LogError ("UnKnown size for suqirrel");
												break;
								}
								break;
						case AnimalType.Monkey: 
								switch (size) {
										case 0:
												price = GoldManage.monkeyBulletPrice1;
												break;
										case 1:
												price = GoldManage.monkeyBulletPrice2;
												break;
										case 2:
												price = GoldManage.monkeyBulletPrice3;
												break;
										default:
												Debug.LogError ("UnKnown size for Monkey");
												break;
								}
								break;
						case AnimalType.Bear: 
								switch (size) {
										case 0:
												price = GoldManage.bearBulletPrice1;
												break;
										case 1:
												price = GoldManage.bearBulletPrice2;
												break;
										case 2:
												price = GoldManage.bearBulletPrice3;
												break;
										default:
												Debug.LogError ("UnKnown size for Bear");
												break;
								}
								break;
						default: 
								Debug.LogError ("unknow animalType");
								break;
				}
				return price;
		}
    
		private void ShowLion ()
		{
				MBatteryAction.changeLionBullet ();
		}
    
		private void CreatePools ()
		{
				pool = PoolManager.Pools.Create (poolName);
				// Spawned animals sit under the battery and move with it.
				pool.group.parent = BatteryTransform;
				pool.transform.localScale = new Vector3 (1f, 1f, 1f);
		}
    
		private void DestroySpawn ()
		{
				if (pool) {
						pool.DespawnAll ();
				}
		}
    
		public void SendBullet (Transform bullet = null)
		{
				// Super index 1 is passed only while the lion is active.
				int superIndex = (inSuperAttackMode) ? 1 : 0;
				MAnimal.SendBullet (bullet, superIndex);

				// Shots made while the bar is full add no energy.
				if (!isEnegyFull) {
						EnengySlder.sliderValue = EnengySlder.sliderValue + addedEnegyPerOneBullet;
				}
		}

		/// <summary>
		/// Restores the saved animal's bullet type without respawning (shouldDestroy false), then
		/// restores the saved size. The slider is zeroed but Value is left as it was.
		/// </summary>
		public void LionToOther ()
		{
				isEnegyFull = false;
				inSuperAttackMode = false;
				EnengySlder.sliderValue = 0;
				ShowAnimal (orgIndex, orgSize, false);
				SetSizeIndex (orgSize);
		}
}
