/*
 * Opens the scroll view for this button's illustration category.
 */
using UnityEngine;

public class navBtns : MonoBehaviour {
	public IllustrateManager im;
	public IllustrationType it;
	void OnClick(){
		im.ShowScrollView(it);
	}
}
