/*
 * Starts walking in a random walk type other than the last enum value, then every 5 s pauses and
 * changes direction 0.5 s later.
 */
using UnityEngine;

public class FoldLineWalk : NormalAction {

	public override void DoNormalAction(){
		base.DoNormalAction();
		
		WalkType randWalkType = HelpClass.GetRandomEnum<WalkType>(1);
		print("randWalkType is:"+randWalkType);
		WalkAction(randWalkType);
		InvokeRepeating("PauseWalkAction",5,5);
	}
	
	private void PauseWalkAction(){
		PauseWalk();
		Invoke("ChangeWalkDirection",0.5f);
	}
	
	private void ChangeWalkDirection(){
		base.ChangeWalkDirection();
	}
}
