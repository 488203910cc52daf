/*
 * Spawns a collectible card at this object's position when dropCards is called with the running
 * GameLogic. CardDataManager picks the sprite name from the game mode, with competitive mode
 * counted as not single play. A null name, or an active tutorial, means nothing drops. The new
 * card's x is clamped to -1.5..1.5, it is scaled down and moved 0.9 down in z, and it is parented
 * to this object's grandparent.
 */
using UnityEngine;

public class dropCard : MonoBehaviour {
	
	public GameObject dropCardPrefab;   //卡片预制件
	public int CommonCardProbability;
	public int FightCardProbability;
	private GameObject card;
	private string SpriteName;
    public bool isSinglePlay = true;
	//随机掉落卡片

	public void dropCards(GameLogic gl)
	{
		
			isSinglePlay = gl.gameMode != GameMode.CompeteMode;
			string cardName = CardDataManager.GetDropCardItem(isSinglePlay);
			Debug.Log("card:"+cardName);
		//新手引导卡片不掉

		if (TutorialManager.TutorialFlag)
		    cardName = null;

		if (cardName != null)
		{
			//掉落卡片

			Vector3 vector3 = new Vector3(this.transform.position.x,
	                                  this.transform.position.y, 0);
            // Example: a spawn at x = 2.1 is moved to 1.5 so the card stays on screen.
            vector3.x = Mathf.Clamp(vector3.x, -1.5f, 1.5f);
			//预制件 + 位置 + 方向 
			card = (GameObject)(GameObject.Instantiate(dropCardPrefab, vector3 , Quaternion.identity));
			card.transform.localScale = new Vector3(0.0044f, 0.005f, 0.005f);
			// The z shift runs before parenting, while the card has no parent, so this local
			// position is still its world position.
			card.transform.localPosition = new Vector3(card.transform.localPosition.x,
		                                           card.transform.localPosition.y, card.transform.localPosition.z-0.9f);
			card.transform.parent = this.transform.parent.parent;
            card.GetComponentInChildren<UISlicedSprite>().spriteName = cardName;
			gl.soundManager.EffectSound(EffectSoundType.GetCard);
		}
	}
}
