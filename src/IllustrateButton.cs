/*
 * Press shrinks the centred card and hides its detail; release asks the manager to re-read the
 * centred card and show its detail.
 */
using UnityEngine;

public class IllustrateButton : MonoBehaviour {

	public GameObject illustrateObj;
	public IllustrateManager im;
	void OnClick(){
	}

	public void OnPress( bool pressed ){
		if(pressed){
			im.CurrentIllustrate=null;
			im.ReduceCardScale();
		}
		else{
			im.DragFinished();
		}
	}
}
