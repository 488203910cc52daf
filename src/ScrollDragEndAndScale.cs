/*
 * Once Init is called, hooks the parent draggable panel's drag-finished callback, whose handler
 * only logs.
 */
using UnityEngine;

public class ScrollDragEndAndScale : MonoBehaviour {
	UIDraggablePanel mDrag;

	void Start () {
	}
	public void Init(){
		mDrag=NGUITools.FindInParents<UIDraggablePanel>(gameObject);
		mDrag.onDragFinished=OnDragFinished;
	}
	void OnDragFinished(){
		Debug.Log("fffinish??");
	}
}
