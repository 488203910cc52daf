/*
 * Forwards the click to GUIManager.StartGame, which loads the fight scene through the loading
 * screen.
 */
using UnityEngine;

public class StartGame : MonoBehaviour {
	public GUIManager gm;
	public bool startGame=true;
	void OnClick(){
		gm.StartGame(startGame);
	}
}
