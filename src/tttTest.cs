/*
 * Logs a line whenever this object receives an OnClick message.
 */
using UnityEngine;

public class tttTest : MonoBehaviour {

	void OnClick(){
		Debug.Log("btn Click");
	}
}
