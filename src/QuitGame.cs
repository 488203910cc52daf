/*
 * Clicking this object quits the application.
 */
using UnityEngine;

public class QuitGame : MonoBehaviour {
	
	void OnClick(){
	Application.Quit();
	}
}
