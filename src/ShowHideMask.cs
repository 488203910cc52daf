/*
 * Shows or hides a mask object, or hides it after a 0.3 s delay.
 */
using UnityEngine;

public class ShowHideMask : MonoBehaviour{
	public GameObject maskObj;
	void ShowMask(){
		maskObj.SetActive(true);
	}
	void HideMask(){
		maskObj.SetActive(false);
	}
	void HideMaskWithDelay(){
		Invoke("HideMask",0.3f);
	}
}
