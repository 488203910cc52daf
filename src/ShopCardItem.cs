/*
 * Serializable record of one shop card: type, sprite name, unlock price, server ID and unlocked
 * flag. The constructor sets only the first three, leaving id at 0 and unlocked false.
 */
using UnityEngine;

[System.Serializable]
public class ShopCardItem
{
		public CardType cardType;
		public string spriteName;
		public int unlockPrice;

		//ID to bind with the server
		public int id;
	
		// 卡牌是否解锁
		public bool unlocked;
	
		public ShopCardItem(CardType cardType, string spriteName, int unlockPrice)
		{
				this.cardType = cardType;
				this.spriteName = spriteName;
				this.unlockPrice = unlockPrice;
		}
}
