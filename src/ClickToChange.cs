/*
 * Toggle button that switches between single and double control modes and swaps its own sprite on
 * each click.
 */
using UnityEngine;
public class ClickToChange : MonoBehaviour{
	public SingleDoubleManage singleDoubleManager;
	public UISlicedSprite btnBg;
	/// <summary>
	/// Starts true, so the first click switches to double mode.
	/// </summary>
	private bool _isSingle=true;
	void OnClick(){
		if(singleDoubleManager){
			if(!_isSingle){
				singleDoubleManager.ChangeSingle();
				btnBg.spriteName="doubleMode";
				_isSingle=true;
			}
			else{
				singleDoubleManager.ChangeDouble();
				btnBg.spriteName="singleMode";
				_isSingle=false;
			}
		}
	}
}
