/*
 * Lets a card be dragged from its list onto one of the player's card slots. While it is dragged,
 * the item sits under Root.root at half scale. On release, it goes back to its old parent at its
 * old scale and the table is repositioned. The nearest slot within 0.9 world units then gets the
 * card's sprite through ChangeCard. CheckParent is broadcast to the children both when the drag
 * starts and on drop.
 */
using UnityEngine;

public class DragDrop_Item : MonoBehaviour {
	public UISlicedSprite[] Player_card;
	public UISlicedSprite cards;
	public bool isCanBeDrag = false;
	public DragDrop_Root Root;

	Transform mTrans;
	bool mIsDragging = false;
	Transform mParent;

	bool isChangePosition=false;

	void UpdateTable (){
		UITable t = NGUITools.FindInParents<UITable>(gameObject);
		if (t != null) t.repositionNow = true;
	}
	void Drop(){
		if(isChangePosition){
			mTrans.parent = mParent;
			// Doubling undoes the 0.5 scale applied when the drag began.
			mTrans.localScale = mTrans.localScale*2f;
		}

		UpdateTable();

		decide();
		BroadcastMessage("CheckParent", SendMessageOptions.DontRequireReceiver);
	}
	void Awake(){
		mTrans = transform;
	}	
	void OnDrag(Vector2 delta){
		if(isCanBeDrag){
			// Touches (ids from 0) and the left mouse button (-1) drag; the right and middle
			// buttons (-2, -3) do not.
			if (UICamera.currentTouchID > -2){
				isChangePosition=true;
				if (!mIsDragging){
					mIsDragging = true;
					mParent = mTrans.parent;
					mTrans.parent = Root.root;
					mTrans.localScale = mTrans.localScale*0.5f;

					Vector3 v=mTrans.localPosition;
					v.z=0;
					
					mTrans.localPosition=v;
					BroadcastMessage("CheckParent", SendMessageOptions.DontRequireReceiver);
				}
				else mTrans.localPosition += (Vector3)delta;
			}
		}
	}
	void OnPress(bool isPressed){
		mIsDragging = false;
		if (!isPressed) 
			Drop();
		// Cleared on both press and release, so a press-and-release without movement never
		// reparents or rescales.
		isChangePosition=false;
	}

	void decide(){
		float distance = float.PositiveInfinity;
		UISlicedSprite target = null;
		foreach (UISlicedSprite playerCard in Player_card){
			float dis=Vector3.Distance(mTrans.position, playerCard.transform.position);

			if (dis < distance){
				target = playerCard;
				distance = dis;
			}
		}

		// Only a slot closer than 0.9 takes the card; with no slots, distance stays infinite and
		// nothing changes.
		if(distance<0.9f){
			ChangeCard cc=target.GetComponent<ChangeCard>();
			cc.changeCardTime=Time.time;
			cc.changeCard(cards.spriteName);
		}
	}
}
