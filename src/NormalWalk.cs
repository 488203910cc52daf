/// <summary>
/// Runs the base normal action and then walks in a straight line.
/// </summary>
public class NormalWalk : NormalAction {

	public override void DoNormalAction(){
		base.DoNormalAction();
		
		WalkAction(WalkType.StraightLine);
	}
}
