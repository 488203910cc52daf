/*
 * Fills a shop table with card objects once. AddCard builds the card list and clones cardPrefab
 * under this transform for the first length entries, binding each clone to its item through
 * CardBuyState. In compete mode it also clones ZenDuelLength fight cards taken after the
 * single-mode cards, unlocks them and records each in CardDataManager.fightCard. The isAddCards
 * flag turns later calls into no-ops. At the end the table is laid out and the window manager
 * shows its default tab.
 */
using UnityEngine;

public class AddCards : MonoBehaviour
{
		//双人
		public GameLogic gameLogic;

		/// <summary>
		/// Overwritten from gameLogic.gameMode in AddCard when gameLogic is set; without it, the
		/// inspector value decides whether fight cards are added.
		/// </summary>
		public bool isZenDuel;
		
		public bool isAddCards = false;		//true:cards prefab已经实例化
		public GameObject cardPrefab;		//cards prefab
		public int length;					//数量		
		public int ZenDuelLength;


		public UITable Table;

		public UISlicedSprite cardSpriteName;

		string cardName = string.Empty;			//记录实例化出来的cardsprefab
		int nameNum;

		public WindowManage windowManager;

		public ShopCardItem[] shopCards;		//商店中所有卡片
		public ShopCardItem[] animalCards;

		public int singleModeCardCount = 0;		//单机模式卡片数量
		
		/// <summary>
		/// Lists the 9 card_ items before the 8 fight_ items, which is why singleModeCardCount is 9
		/// and the duel loop starts its index there.
		/// </summary>
		void InitCardsArray(){
				shopCards = new ShopCardItem[] {
						new ShopCardItem(CardType.emergencyRescue, "card_0", 100),
						new ShopCardItem(CardType.escapePlayer, "card_1", 200),
						new ShopCardItem(CardType.slowDown, "card_2", 300),
						new ShopCardItem(CardType.iceAndSnow, "card_3", 400),
						new ShopCardItem(CardType.roadblock, "card_4", 500),
						new ShopCardItem(CardType.zombieWaveAttack, "card_5", 600),
						new ShopCardItem(CardType.doubleReward, "card_6", 700),//藏宝图
						new ShopCardItem(CardType.atOneFling, "card_7", 800),
						new ShopCardItem(CardType.doubleHit, "card_8", 900),
						new ShopCardItem(CardType.unbearableWeight, "fight_0", 100),
						new ShopCardItem(CardType.breakThrough, "fight_1", 200),
						new ShopCardItem(CardType.changeover, "fight_2", 300),
						new ShopCardItem(CardType.freeze, "fight_3", 400),
			
						new ShopCardItem(CardType.bulletTime, "fight_4", 500),
						new ShopCardItem(CardType.camouflage, "fight_5", 600),
						new ShopCardItem(CardType.vertigo, "fight_6", 700),
						new ShopCardItem(CardType.beDazzled, "fight_7", 800),
				};

		
		

				animalCards = new ShopCardItem[] {
						
				};

				singleModeCardCount = 9;
		}
		
		public void AddCard ()
	    {
				//双人模式
				if (gameLogic) {

					if(gameLogic.gameMode == GameMode.CompeteMode){
							isZenDuel = true;
			
					}else{
							isZenDuel = false;
					}

				}
				
				
		  		if (!isAddCards) {
						InitCardsArray();
			      // shopCards has 17 entries, so length must be at most 17 or shopCards[i] goes
			      // out of range.
			      for (int i = 0; i < length; i++) {
				              		GameObject card = Instantiate (cardPrefab, transform.position, Quaternion.identity) as GameObject ;
								card.transform.parent = transform;
								ShopCardItem item = shopCards[i];
								item.id = i;
								card.GetComponent<CardBuyState>().Init(item);
							    // Index 0-9 gives names cards00 to cards09, and 10-19 gives
							    // cards10 to cards19.
							    if (i < 10) {
					                cardName = "cards0";
					                nameNum = i;
								} else if (i < 20 && i >= 10) {
					                cardName = "cards1";
					                nameNum = i - 10;
								} 

								card.name = cardName + nameNum;				      
							
							    card.transform.localScale = new Vector3 (1, 1, 1);
			      }
			
						//双人模式
						if(isZenDuel){
							
								// Example: with length 9, i = 0 takes shopCards[9] (fight_0) and
								// is named cards09, and i = 1 becomes cards10. ZenDuelLength may
								// be at most 8.
								for (int i = 0; i < ZenDuelLength; i++) {
					              	GameObject Zencard = Instantiate (cardPrefab, transform.position, Quaternion.identity) as GameObject ;
					              	Zencard.transform.parent = transform;
									ShopCardItem item = shopCards[i + singleModeCardCount];
									item.unlocked = true;
									// Bit i of fightCard marks duel card i as owned, matching the
									// unlocked flag just set on its item.
									HelpClass.SetBitNumber(ref CardDataManager.fightCard, i, true);
									Zencard.GetComponent<CardBuyState>().Init(item);
					              	if (i + length < 10) {
			                      		cardName = "cards0";
			                      		nameNum = i + length;
						  			} else if (i + length < 20 && i + length >= 10) {
                      		  			cardName = "cards1";
                      		  			nameNum = i + length - 10;
						  			} 

					              	Zencard.name = cardName + nameNum;
					  
					              	Zencard.transform.localScale = new Vector3 (1, 1, 1);
								}
					

			      	  }
			      



			      isAddCards = true;
			      // Deactivated only after cloning, since Instantiate copies the active state; the
			      // clones stay shown while the template is hidden.
			      cardPrefab.SetActive (false);
			      Table.Reposition ();
						
						// 添加完列表，解决前几帧动画时显示全部的情况
						if (windowManager)
						{
								windowManager.ClickButton();
						}
						
		  		}
	    } 
}
