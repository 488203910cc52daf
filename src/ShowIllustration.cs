/*
 * Opens the illustration panel through GUIManager on click.
 */
using UnityEngine;

public class ShowIllustration : MonoBehaviour {
	public GUIManager gm;
	void OnClick(){
		gm.ShowIllustration(true);
	}
}
