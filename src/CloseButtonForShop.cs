/*
 * Closes the shop unlock panel by deactivating its GameObject on click.
 */
using UnityEngine;

public class CloseButtonForShop : MonoBehaviour {

	public GameObject unlockObj;
	void OnClick(){
		unlockObj.SetActive(false);
	}
}
