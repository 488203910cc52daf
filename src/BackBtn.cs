/*
 * Forwards a click on this widget to the illustration manager's back handling.
 */
using UnityEngine;

public class BackBtn : MonoBehaviour {
	public IllustrateManager im;
	void OnClick(){
		im.BackPressed();
	}
}
