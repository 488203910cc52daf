/*
 * Moves a collected card into one of a player's hand slots, either by a click (player one) or by a
 * call to pick from DragPoint. pick looks at the slots tagged for that player and skips any slot
 * whose card is being dragged. The first empty slot, marked by a disabled sprite, takes the card
 * at once. Otherwise the slot with the oldest changeCardTime is replaced. The pickup is then
 * destroyed and the slot is stamped with the current time.
 */
using UnityEngine;
public class pickCard : MonoBehaviour {
	
	public UISlicedSprite SpriteCard;

	private bool isPlayer1 = true;
	
	void OnClick()
	{
		pick(gameObject, isPlayer1);
	}
	
	public void pick(GameObject pickup, bool isPlayer1)
	{
	    GameObject[] cardGameObjects;
        if (isPlayer1)
        {
            cardGameObjects = GameObject.FindGameObjectsWithTag("player1Card");
        }
        else
        {
            cardGameObjects = GameObject.FindGameObjectsWithTag("player2Card");
        }
        float minTime = Mathf.Infinity;
        GameObject goMin = null;
        foreach (GameObject go in cardGameObjects)
        {
            if (NGUITools.FindInParents<DragDrop_ItemCard>(go).mIsDragging)
            {
                continue;
            }
            UISlicedSprite slotSprite = go.GetComponent<UISlicedSprite>();
            if (!slotSprite.enabled)
            {
                changeCard(pickup, go);
                return;
            }
            else
            {
                ChangeCard change = go.GetComponent<ChangeCard>();
                float thisTime = change.changeCardTime;
                // Example: with slots stamped at 3 s and 7 s, the 3 s slot is replaced.
                if (thisTime < minTime)
                {
                    goMin = go;
                    minTime = thisTime;
                }
            }
        }
        // If every slot is being dragged, goMin stays null and the pickup is kept.
        if (goMin)
        {
            changeCard(pickup, goMin);
        }
	}

	// 用拾取的卡片替换手中的卡片
	private void changeCard(GameObject pickup, GameObject slot)
	{
		// Destroy takes effect at the end of the frame, so SpriteCard can still be read on the
		// next lines.
		Destroy(pickup);
		ChangeCard change = slot.GetComponent<ChangeCard>();
        change.changeCardTime = Time.time;
		change.changeCard(SpriteCard.spriteName);
	}
}
