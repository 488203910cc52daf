/*
 * Manages one card slot that is either unlocked from a count of purchased slots saved in
 * PlayerPrefs or bought by clicking it. On start, each slot compares its index with the saved
 * count and unlocks itself if the count covers it. A click starts a coin charge whose price
 * depends on how many slots are already unlocked. When the charge reports success, the callback
 * raises the saved count and unlocks this slot.
 */
using UnityEngine;

public class ChargeforCardLocation : MonoBehaviour
{
	public UISlicedSprite sprite;
	public GameObject listObject;
	public int index;
	
	public WidgetsManager widgetsManager;
	public Charge charge;

	/// <summary>
	/// Cached copy of the saved count. It is re-read in Start and OnClick, so PlayerPrefs stays the
	/// source of truth.
	/// </summary>
	private int unLockCardLocationNumbers;

	// Use this for initialization
	void Start ()
	{
		unLockCardLocationNumbers = PlayerPrefs.GetInt ("cardlocationcount", 0);
    
		Debug.Log(unLockCardLocationNumbers + string.Empty);

		Debug.Log ("charge:" + charge);


		// Slot 0 is always unlocked, and slot n unlocks once the count is at least n; for example,
		// index 3 with a count of 2 stays locked.
		switch (index) {
		case 0:
			changeCard ();
			break;
		case 1:
			if(unLockCardLocationNumbers >= 1){
				changeCard ();
			}
			break;
		case 2:
			if(unLockCardLocationNumbers >= 2){
				changeCard ();
			}
			break;
		case 3:
			if(unLockCardLocationNumbers >= 3){
				changeCard ();
			}
			break;
		case 4:
			if(unLockCardLocationNumbers >= 4){
				changeCard ();
			}
			break;
		case 5:
			if(unLockCardLocationNumbers >= 5){
				changeCard ();
			}
			break;
		default:
			break;
		}
		
	}
	
	void changeCard(){
		// Destroy is deferred until the end of the frame, so the lines below still run; removing
		// this component also stops further clicks on an unlocked slot.
		Destroy(this);
		if(sprite != null){
			Debug.Log("sprite:" + sprite);
			sprite.spriteName = "卡位 单";
		}
		
		if(listObject != null){
			Debug.Log("listObject:" + listObject);
			listObject.SetActive(true);
		}
	}

	// Update is called once per frame
	void Update ()
	{
	}

	void SuccessBuyCardLocationWithMoney (string isSuccess)
	{
		if (isSuccess.Equals ("success")) {

			Debug.Log ("付费成功！！！");
			widgetsManager.ShowTipWindow ("购买卡槽成功", 2.5f);
			
			// The count is read fresh from PlayerPrefs rather than from the cached field, then
			// increased by one.
			int cardLocationCount = PlayerPrefs.GetInt ("cardlocationcount", 0);
			PlayerPrefs.SetInt ("cardlocationcount", cardLocationCount + 1);

			changeCard ();
			
		}else{
			
		} 
	}

	void OnClick ()
	{
		unLockCardLocationNumbers = PlayerPrefs.GetInt ("cardlocationcount", 0);
		Debug.Log ( unLockCardLocationNumbers + "dddddd");

		// The price follows the current count rather than this slot's index: 2 for the first
		// unlock, 5 for the next two, then 10 twice; at 5, nothing is charged.
		switch (unLockCardLocationNumbers) {

		case 0:
			Debug.Log ("解锁0个，当前的解锁需要花费2元");
			ChargeSucceed chargesuccess = new ChargeSucceed (SuccessBuyCardLocationWithMoney);
			charge.DoCoinCharge (2, chargesuccess);
			break;	

		case 1:
			Debug.Log ("解锁1个，当前的解锁需要花费5元");
			ChargeSucceed chargesuccess1 = new ChargeSucceed (SuccessBuyCardLocationWithMoney);
			charge.DoCoinCharge (5, chargesuccess1);

			break;

		case 2:
			Debug.Log ("解锁2个，当前的解锁需要花费5元");
			ChargeSucceed chargesuccess2 = new ChargeSucceed (SuccessBuyCardLocationWithMoney);
			charge.DoCoinCharge (5, chargesuccess2);
			
			break;

		case 3:
			Debug.Log ("解锁3个，当前的解锁需要花费10元");
			ChargeSucceed chargesuccess3 = new ChargeSucceed (SuccessBuyCardLocationWithMoney);
			charge.DoCoinCharge (10, chargesuccess3);

			
			break;

		case 4:
			Debug.Log ("解锁4个，当前的解锁需要花费10元");
			ChargeSucceed chargesuccess4 = new ChargeSucceed (SuccessBuyCardLocationWithMoney);
			charge.DoCoinCharge (10, chargesuccess4);

			break;

		case 5:
			Debug.Log ("已经没有卡槽可以解锁了");
			break;

		default:
			break;
		}
		
		
		Debug.Log ("Clicked!!!");
		
	}

}
