/*
 * Drives one shop card. Init sets its sprite and locked state from the item or from saved data. A
 * click highlights the card and, if it is locked, opens the unlock window with the price. BuyCard
 * spends coins through GameLogic, then marks the card and the item unlocked and saves the unlock.
 */
using UnityEngine;

public class CardBuyState : MonoBehaviour {
	public GameObject label;
	public int State = 0;
	public bool isPitchOn = false;
	public UISlicedSprite Card;
	public GameLogic _gameLogic;
	public BuyButton _buyButton;
	public ShopCardItem shopCardItem;

	public UILabel unlockCoinLabel; 
	public GameObject unlockWindow;
	public UILabel unlockPriceLabel;

	public GameObject lockObj;

	void OnClick() {
		// Every card tagged shopCard, this one included, gets its highlight reset before this card
		// is marked as picked.
		resetCard();
		isPitchOn = true;

		if(State == 0){//是未解锁
			//请求解锁 显示解锁子窗口

			unlockWindow.SetActive(true);
			unlockPriceLabel.text = "需要花费" + shopCardItem.unlockPrice + "金币";
		}
		_buyButton.ChioceCard(gameObject,true);
	}

	/**
	 * 以我们的方式被选中
	 */ 
	public void resetState(){
		// Only a card that has been picked goes back to white.
		if (isPitchOn)
		{
			Card.color = new Color(1,1,1);
		}
	}
	
	public void resetCard() {
		GameObject[] _go = GameObject.FindGameObjectsWithTag("shopCard");
		foreach (GameObject go in _go)
		{
			go.GetComponent<CardBuyState>().resetState();
		}
	}
	
	public void Init(ShopCardItem sci){
		shopCardItem = sci;
		Card.spriteName = sci.spriteName;

		if(sci.unlocked){
			State = 1;
		}else{
			// State 0 means locked; changeCardState treats any other value as unlocked.
			State = CardDataManager.GetCardsUnlockState(shopCardItem.spriteName);
		}
		changeCardState();
	}
	
	private void changeCardState(){
		if( State == 0){
			lockObj.SetActive(true);
			unlockCoinLabel.gameObject.SetActive(true);
			unlockCoinLabel.text = shopCardItem.unlockPrice+"金币";
		}else{
			lockObj.SetActive(false);
			unlockCoinLabel.text = string.Empty;
		}
	}
	
	private void setPlayPre(int state){
		
		// Only a positive state saves the unlock; anything else is just logged.
		if(state > 0){
			CardDataManager.UnlockCard(shopCardItem.spriteName);
		}else{
			Debug.Log("state is:"+state+"/nnnn 未知情况");	
		}
	}

	public void BuyCard(){
		if(State == 0){
			// If reduceCoin refuses, State stays 0 and the window stays open with the shortfall
			// text.
			if( _gameLogic.reduceCoin(shopCardItem.unlockPrice)){
				State = 1;
				setPlayPre(State);
				changeCardState();
				shopCardItem.unlocked = true;
				unlockWindow.SetActive(false);
			}else{
				unlockPriceLabel.text = "金币不足";
			}
		}
	}

}
