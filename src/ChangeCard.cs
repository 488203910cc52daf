/*
 * Shows a card sprite in a slot and keeps the slot's card name and CardType in step with it.
 * changeCard is the entry point: it enables the sprite, sets its sprite name, stores that name,
 * then maps the name to a CardType. At Start, the name is read back from the sprite already set in
 * the scene, but cardTypes is not remapped then, so it keeps its default until changeCard or
 * changeCards runs.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChangeCard : MonoBehaviour {
	public UISlicedSprite Card;
	/// <summary>
	/// Set by the drag-and-drop code to Time.time when a card is dropped onto this slot.
	/// </summary>
	public float changeCardTime;
	private static  Dictionary<string,int> bg;
	public CardType cardTypes=CardType.beDazzled;
	public string Name=string.Empty;
	public void changeCard(string name){
		Card.enabled = true;
		Card.spriteName=name;
		changeName(name);
		changeCards();
	}
	public void changeName(string name){
		Name=name;
	}
	public static void GetCardUnlockPriceByName(string cardName){

	}

	/// <summary>
	/// Maps Name to a CardType; a name outside the listed card_ and fight_ cases, such as card_9,
	/// leaves the previous type in place.
	/// </summary>
	public void changeCards(){
		switch(Name){
			case "card_0":
				cardTypes=CardType.emergencyRescue;//紧急救援
				break;
			case "card_1":
				cardTypes=CardType.escapePlayer;//紧急逃生
				break;
			case "card_2":
				cardTypes=CardType.slowDown;//缓速卡
				break;
			case "card_3":
				cardTypes=CardType.iceAndSnow;//冰天雪地
				break;
			case "card_4":
				cardTypes=CardType.roadblock;//路障卡
				break;
			case "card_5":
				cardTypes=CardType.zombieWaveAttack;//尸海战术
				break;
			case "card_6":
				cardTypes=CardType.doubleReward;//双倍奖励
				break;
			case "card_7":
				cardTypes=CardType.atOneFling;//一鼓作气
				break;
			case "card_8":
				cardTypes=CardType.doubleHit;//双倍命中
				break;
			case "fight_0":
				cardTypes=CardType.unbearableWeight;//压力卡
				break;
			case "fight_1":
				cardTypes=CardType.breakThrough;//穿透卡
				break;
			case "fight_2":
				cardTypes=CardType.changeover;//交换卡
				break;
			case "fight_3":
				cardTypes=CardType.freeze;//冰冻卡
				break;
			case "fight_4":
				cardTypes=CardType.bulletTime;//子弹时间
				break;
			case "fight_5":
				cardTypes=CardType.camouflage;//伪装卡
				break;
			case "fight_6":
				cardTypes=CardType.vertigo;//眩晕卡
				break;
			case "fight_7":
				cardTypes=CardType.beDazzled;//晕眩卡
				break;
		}		
	}
	/// <summary>
	/// Takes the name from the sprite set in the scene, so Name matches the visible card before any
	/// drop.
	/// </summary>
	void init(){
		Name=Card.spriteName;
	}
	void Start () {
		init();
	}

}
