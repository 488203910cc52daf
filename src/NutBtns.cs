/*
 * On release, tells the mode manager to recheck the centred entry.
 */
using UnityEngine;

public class NutBtns : MonoBehaviour {
	public int index;
	public ModeManager mm;
	public void OnPress(bool pressed){
		if(!pressed){
			mm.changeCenter();
		}
		
	}
}
