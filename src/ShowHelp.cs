/*
 * Opens the help panel through GUIManager on click.
 */
using UnityEngine;

public class ShowHelp : MonoBehaviour {

	public GUIManager gm;
	private void OnClick(){
		gm.ShowHelpObj(true);
	}
}
