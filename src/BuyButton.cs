/*
 * One buy button that sends each click to the card or shop item that ChioceCard last chose.
 */
using UnityEngine;

public class BuyButton : MonoBehaviour {

	public CardBuyState _cardBuyState;
	public ShopItemBuyStage shopItem;
	public bool isCardObj=false;
	
	void OnClick(){
		if(isCardObj){
			_cardBuyState.BuyCard();
		}
		else{
			shopItem.BuyCard();
		}
	}
	/// <summary>
	/// Obj must carry the component that matches isCard, or the stored reference is null.
	/// </summary>
	public void ChioceCard(GameObject Obj,bool isCard=true){
		if(isCard){
			_cardBuyState=Obj.GetComponent<CardBuyState>();
			isCardObj=true;
		}
		else{
			isCardObj=false;
			shopItem=Obj.GetComponent<ShopItemBuyStage>();
		}
	}
}
