/*
 * Moves the taxi driver along a fixed iTween path chosen by the side it started from. Pausing and
 * resuming act on that tween rather than on the base walk.
 */
using UnityEngine;

public class TaxDriverWalk : NormalAction {

	public override void DisActive(){
		PauseWalk();
	}

	public override void DoNormalAction(){
		base.DoNormalAction();

		Vector3[] orgPath;
		// isFormRight -1 takes rightPath1; any other value takes leftPath1.
		if(isFormRight == -1){
			orgPath = iTweenPath.GetPath("rightPath1");
		}else{
			orgPath = iTweenPath.GetPath("leftPath1");
		}
		iTween.MoveTo(this.gameObject,iTween.Hash("path",orgPath,"speed",walkSpeed));
	}

	public override void PauseWalk(){
		walkSpeed = 0;
		iTween.Pause(this.gameObject);
	}

	public override void RestartWalk(){
		iTween.Resume(this.gameObject);
	}

	public bool MeetDeadLine(){
		bool needDead = false;
		
		float currentX = transform.position.x;
		// Returns true once the body is past the midpoint rightX/2 on the side matching
		// isFormRight; with -1, that means at or left of the midpoint.
		int currentSign = currentX>rightX/2?1:-1;
		if(currentSign*isFormRight>0){
			needDead = true;
		}
		return needDead;
	}
}
