/*
 * Fills one catalogue item with its object name, sprite, description and the manager that its
 * button reports to.
 */
using UnityEngine;

public class InitIllustrateCards : MonoBehaviour {

	public UISlicedSprite bgImg;
	public UILabel illuStrateText;
	public IllustrateButton ib;

	public void InitItem(string objName,string spriteName,string illustrateText,IllustrateManager im){
		name=objName;
		bgImg.spriteName=spriteName;
		illuStrateText.text=illustrateText;
		ib.im=im;
	}
}
