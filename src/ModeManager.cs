/*
 * Tracks which nut entry is centred and lights one or two full-nut markers to match its index.
 */
using UnityEngine;

public class ModeManager : MonoBehaviour {

	public UICenterOnChild center;
	public GameObject centerObj;

	public GameObject fullNut1,fullNut2;
	private int currentIndex=0;
	public void changeCenter(){
		// The 0.2 s delay lets the centring move before centeredObject is read.
		Invoke("ResetNut",0.2f);

	}
	public void ResetNut(){
		centerObj=center.centeredObject;
		if(centerObj){
			currentIndex=centerObj.GetComponentInChildren<NutBtns>().index;
			// Index 0 shows neither marker, 1 shows the first, and 2 or more shows both.
			fullNut1.SetActive(currentIndex>=1);
			fullNut2.SetActive(currentIndex>=2);
		}
	}

}
