/*
 * Logs a line whenever this object receives an OnClick message.
 */
using UnityEngine;

public class HitTest : MonoBehaviour {

	void OnClick(){
		Debug.Log("Onclick");
	}


}
