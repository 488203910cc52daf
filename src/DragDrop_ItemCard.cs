/*
 * Lets a hand card be dragged and dropped. On the first drag frame the card moves under the Root
 * transform; later frames make it follow the last hit point; on release it goes back to its saved
 * parent. If the release lands on a collider tagged singleClick, doubleTouch or zombie, useCard
 * plays the card when the sprite is shown. The sprite is then hidden and the slot's changeCardTime
 * is set to now. OnPress clears the dragging flag on every press and release, so each drag starts
 * again from the reparenting step.
 */
using UnityEngine;

public class DragDrop_ItemCard : MonoBehaviour {
	
	public UISlicedSprite cards;

	public ChangeCard changeCard;
	
	public DragDrop_Root Root;
	
	public UseCard useCard;
	
	Transform mTrans;
	
	public bool mIsDragging = false;
	
	Transform mParent;

    bool isChangePosition; 

	void Start(){
			// The card sprite starts hidden, so a drop made before any card is placed uses
			// nothing.
			cards.enabled = false;
	}
	/// <summary>
	/// Update this instance.用于刷新table的位置
	/// </summary>
	void UpdateTable()
	{
		UITable table = NGUITools.FindInParents<UITable>(gameObject);
		if (table != null)
		{
			table.repositionNow = true;

		}
	}
	
	/// <summary>
	/// Raises the drop event.
	/// </summary>
	void Drop()
	{
	    if (isChangePosition)
        {
            mTrans.parent = mParent;

            Collider col = UICamera.lastHit.collider;
			if (col)
			{
				if(col.tag == "singleClick" || col.tag == "doubleTouch" || col.tag == "zombie")
				{
					if (cards.enabled)
                    {
						useCard.useCards();  
                    } 
					cards.enabled = false; 
					// pickCard refills the slot with the oldest changeCardTime, so setting it to
					// now makes this slot the last choice for replacement.
					changeCard.changeCardTime = Time.time;
				}
			}
			UpdateTable();
			BroadcastMessage("CheckParent", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void Awake(){
		mTrans = transform;
	}
	
	/// <summary>
	/// Raises the drag event.
	/// </summary>
	/// <param name="delta">Delta.</param>
	void OnDrag(Vector2 delta)
	{
		isChangePosition = true;
		if (!mIsDragging)             //检测是否可以drag
		{
            //设置为拖动状态
            mIsDragging = true;

			mParent = mTrans.parent;     
			mTrans.parent = Root.root;   //设置root为拖动碎片的父节点
		
			Vector3 pos = mTrans.localPosition;
			pos.z = 0f;
			mTrans.localPosition = pos;

            //设置为可拖动的Collider.
			transform.BroadcastMessage("CheckParent", SendMessageOptions.DontRequireReceiver);
		}
		else
        {
            //拖动
            Vector3 temp = UICamera.lastHit.point;
            temp.z = mTrans.position.z;
            mTrans.position = temp;
		}
    }
	
	void OnPress(bool isPressed)
	{
        mIsDragging = false;
		
        Collider collider = this.collider;
        // The collider is off while pressed, so hits during the drag land on what is under the
        // card, not on the card itself.
        if (collider != null) collider.enabled = !isPressed;
		if (!isPressed)
		{
			Drop();  //鼠标释放
		}
        isChangePosition = false; 
	}
}
