/*
 * On click, closes the help and about-us panels and slides the main menu back.
 */
using UnityEngine;

public class BackToMain : MonoBehaviour {
	public GUIManager gm;
	void OnClick(){
		gm.ShowHelpObj(false);
		gm.ShowAboutUs(false);
	}
}
