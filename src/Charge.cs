/*
 * Starts an SMS payment by calling sendSMS on the current Android activity with the fee. It stores
 * a callback that SucceedInCharge later calls with the result string. DoCoinCharge and UnlockGame
 * do the same thing, and each one replaces the stored callback.
 */
using UnityEngine;

public class Charge : MonoBehaviour {
	private ChargeSucceed chargeDelegate;
	public ChargeSucceed ChargeDelegate{
		get{
			return chargeDelegate;
		}
		set{
			chargeDelegate = value;
		}
	}

	public void SucceedInCharge(string isSuccess){
		// Only the callback stored by the latest charge runs; with none stored, the result is only
		// dropped.
		if(chargeDelegate != null){ 
			Debug.Log("掉用成功方法");
			chargeDelegate(isSuccess);//委托
		}
	}

	//供unity调用  计费 1.支付方式 成功ID 失败ID
	public void DoCoinCharge(int feeNum,ChargeSucceed mchargeDelegate){
		ChargeDelegate = mchargeDelegate;
		
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		Debug.Log("ajc:call the android method! sendSMS" + jo);
		Debug.Log(jo.Call<AndroidJavaObject>("getCacheDir").Call<string>("getCanonicalPath"));  
		// The fee is sent as its decimal text; for example, 6 becomes "6".
		jo.Call("sendSMS", new string[] {(feeNum)+string.Empty});
	}

	public void UnlockGame(int feeNum,ChargeSucceed mchargeDelegate){
		ChargeDelegate = mchargeDelegate;
		
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		Debug.Log("ajc:call the android method! sendSMS" + jo);
		Debug.Log(jo.Call<AndroidJavaObject>("getCacheDir").Call<string>("getCanonicalPath"));  
		jo.Call("sendSMS", new string[] {(feeNum)+string.Empty});
	}
}
