/*
 * On click, sets the time scale back to 1, undoing the pause applied when the shop opened.
 */
using UnityEngine;

public class CloseShopBtnClicked : MonoBehaviour {

	void OnClick(){
        Time.timeScale = 1;
	}
}
