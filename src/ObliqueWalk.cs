/*
 * Logs, runs the base normal action and then walks along an oblique line.
 */
using UnityEngine;

public class ObliqueWalk : NormalAction {

	public override void DoNormalAction(){
		Debug.Log("ObliqueWalk.doNormalAction");
		base.DoNormalAction();
		
		WalkAction(WalkType.ObliqueLine);
	}
}
