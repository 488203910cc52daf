/*
 * Opens the about-us panel through GUIManager on click.
 */
using UnityEngine;

public class ShowAboutUs : MonoBehaviour {

	public GUIManager gm;
	void OnClick(){
		gm.ShowAboutUs(true);
	}
}
