/*
 * Builds and drives an illustrated catalogue of animals, cards and zombies. At Start, each
 * category's entries are kept as CardItemForShop records, one prefab instance per entry is created
 * under the matching UIGrid, and each grid is laid out. A navigation view picks a category through
 * ShowScrollView, which plays the nav tween and shows the chosen grid 0.4 s later. BackPressed
 * returns to the nav, or from the nav closes the panel through GUIManager. Pressing a card shrinks
 * the centred one and hides its detail; releasing re-reads the centred card 0.3 s later, enlarges
 * it and shows its detail object.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Plain record of one catalogue entry: display name, sprite name and description text.
/// </summary>
public class CardItemForShop{
	public string cardName,cardSpriteName,illustrateText;
	public CardItemForShop(string cardName,string cardSpriteName,string illustrateText){
		this.cardName=cardName;
		this.cardSpriteName=cardSpriteName;
		this.illustrateText=illustrateText;
	}
	
}

public class IllustrateManager : MonoBehaviour {
	
	GameObject currentIllustrate,currentCenterObj;

	public UICenterOnChild centerScript;

	/// <summary>
	/// Setting this deactivates the previous object and activates the new one, so only the latest
	/// detail stays visible; null just hides the current one.
	/// </summary>
	public GameObject CurrentIllustrate{
		get{
			return currentIllustrate;
		}
		
		set{
			if(currentIllustrate){
				currentIllustrate.SetActive(false);
			}
			currentIllustrate=value;
			if(currentIllustrate){
				currentIllustrate.SetActive(true);
			}
		}
	}

	public GameObject cardPrefab;
	public Transform gridTrans;
	public UIGrid grid;

	ArrayList cardAl,animalAl,zombieAl;

	void Start () {
		InitIllustrateCard();
	}
	
	public void HideIllustrate(){
		CurrentIllustrate=null;
	}
	
	/// <summary>
	/// The read is deferred by 0.3 s, so centeredObject is taken after the centring has had that
	/// long to move.
	/// </summary>
	public void DragFinished(){
		Invoke("DealWithCenterObj",0.3f);
	}
	/// <summary>
	/// Plays the centred card's TweenScale in reverse and remembers that card in currentCenterObj.
	/// </summary>
	public void ReduceCardScale(){
		if(centerScript.centeredObject){
			currentCenterObj=centerScript.centeredObject;
			TweenScale ts=currentCenterObj.GetComponentInChildren<TweenScale>();
			if(ts){
				ts.Play(false);
			}
		}
	}
	public void DealWithCenterObj(){
		// Needs both a center script and a centred child; otherwise nothing changes.
		if(centerScript&&centerScript.centeredObject){
			currentCenterObj=centerScript.centeredObject;
			IllustrateButton ib=currentCenterObj.GetComponentInChildren<IllustrateButton>();
			TweenScale ts=currentCenterObj.GetComponentInChildren<TweenScale>();
			if(ts){
				ts.Play(true);
			}
			if(ib){
				CurrentIllustrate=ib.illustrateObj;
			}
		}
	}

	/// <summary>
	/// True while a category grid is shown; BackPressed reads it to choose between returning to the
	/// nav and leaving the panel.
	/// </summary>
	bool showedScrollView=false;
	public TweenPosition navTween;
	public GameObject navObj,scrollViewObj;
	public GUIManager gm;

	/// <summary>
	/// Plays the nav tween backward, undoing the forward play started in ShowScrollView.
	/// </summary>
	public void ShowNav(){
		showedScrollView=false;
		navObj.SetActive(true);
		scrollViewObj.SetActive(false);
		navTween.Play(false);
	}

	IllustrationType illuType=IllustrationType.card;
	public GameObject animalObj;
	public UIGrid animalGrid;
	public GameObject cardObj;
	public UIGrid cardGrid;
	public GameObject zombieObj;
	public UIGrid zombieGrid;


	/// <summary>
	/// Stores the category for RealShow, which runs 0.4 s later, after the nav tween has started.
	/// </summary>
	public void ShowScrollView(IllustrationType it){
		illuType=it;
		navTween.Play(true);
		Invoke("RealShow",0.4f);
	}
	/// <summary>
	/// Enables only the chosen category, points centerScript at that grid's UICenterOnChild so
	/// press and release handling follow the visible list, and repositions the grid.
	/// </summary>
	public void RealShow(){
		switch(illuType){
			case IllustrationType.card:
				cardObj.SetActive(true);
				centerScript=cardGrid.gameObject.GetComponent<UICenterOnChild>();
				animalObj.SetActive(false);
				zombieObj.SetActive(false);
				cardGrid.Reposition();
				
				break;
			case IllustrationType.animal:
				cardObj.SetActive(false);
				animalObj.SetActive(true);
				zombieObj.SetActive(false);
				centerScript=animalGrid.gameObject.GetComponent<UICenterOnChild>();
				animalGrid.Reposition();
				
				break;
			case IllustrationType.zombie:
				zombieObj.SetActive(true);
				cardObj.SetActive(false);
				animalObj.SetActive(false);
				centerScript=zombieGrid.gameObject.GetComponent<UICenterOnChild>();
				zombieGrid.Reposition();
				
				break;
		}
		scrollViewObj.SetActive(true);
		showedScrollView=true;
	}
	/// <summary>
	/// Called by the back button: from a grid it returns to the nav; from the nav it asks
	/// GUIManager to close the illustration menu.
	/// </summary>
	public void BackPressed(){
		if(!showedScrollView){
			gm.ShowIllustration(false);
		}else{
			ShowNav();
		}
	}
	

	public void InitIllustrateCard(){
		zombieAl=new ArrayList();
		cardAl=new ArrayList();
		animalAl=new ArrayList();

		InitZombieCards();
		InitCardCards();
		InitAnimalCards();
	}

	void InitAnimalCards(){
		animalAl.Add(new CardItemForShop("1松鼠NO.1","squirrel_1","单体攻击，攻击速度快，命中率40%。"));
		animalAl.Add(new CardItemForShop("2松鼠NO.2","squirrel_2","单体攻击，攻击速度快，命中率45%。"));
		animalAl.Add(new CardItemForShop("3猴子NO.1","monkey_1","范围攻击，攻击速度慢，命中率55%。"));
		animalAl.Add(new CardItemForShop("4猴子NO.2","monkey_2","范围攻击，攻击速度慢，命中率65%。"));
		animalAl.Add(new CardItemForShop("5熊NO.1","bear_1","范围攻击，攻击速度中等，命中率60%。"));
		animalAl.Add(new CardItemForShop("6熊NO.2","bear_2","范围攻击，攻击速度中等，命中率70%。"));

		foreach(CardItemForShop cs in animalAl){
			// Created at the origin; scale and local position are set after parenting, and the
			// grid's Reposition at the end lays the items out.
			GameObject go=Instantiate(cardPrefab,Vector3.zero,cardPrefab.transform.rotation) as GameObject;

			// The prefab must carry InitIllustrateCards, which names the object, sets its sprite
			// and text, and links its button back to this manager.
			go.GetComponent<InitIllustrateCards>().InitItem(cs.cardName,cs.cardSpriteName,cs.illustrateText,this);
			
			go.transform.parent=animalGrid.transform;
			go.transform.localScale=new Vector3(0.8f,0.8f,0.8f);
			go.transform.localPosition=Vector3.zero;
			
		}
		animalGrid.Reposition();
	}
	
	// card
	void InitCardCards(){
		
		cardAl.Add(new CardItemForShop("紧急救援","card_0","瞬间拯救所有逃生中的人类。并获得奖励。"));
		cardAl.Add(new CardItemForShop("逃生者","card_1","人类出现概率增加。"));
		cardAl.Add(new CardItemForShop("缓速卡","card_2","一定时间内降低所有僵尸的移动速度。"));
		cardAl.Add(new CardItemForShop("冰天雪地","card_3","冻结屏幕内的所有僵尸"));
		cardAl.Add(new CardItemForShop("路障卡","card_4","在点击位置放置一个路障，阻碍僵尸和人类通过。"));
		cardAl.Add(new CardItemForShop("尸海战术","card_5","瞬间出现大批僵尸。"));
		cardAl.Add(new CardItemForShop("双倍奖励","card_6","10秒内成功猎杀僵尸获得双倍奖励。"));
		cardAl.Add(new CardItemForShop("一鼓作气","card_7","5秒内发射子弹不扣除金币。"));
		cardAl.Add(new CardItemForShop("双倍命中","card_8","命中率X2。"));
		cardAl.Add(new CardItemForShop("不堪重负","fight_0","让对手的金钱消耗增加1倍。持续10秒。"));
		// Same build steps as the animal list, but into cardGrid.
		foreach(CardItemForShop cs in cardAl){
			GameObject go=Instantiate(cardPrefab,Vector3.zero,cardPrefab.transform.rotation) as GameObject;

			go.GetComponent<InitIllustrateCards>().InitItem(cs.cardName,cs.cardSpriteName,cs.illustrateText,this);

			go.transform.parent=cardGrid.transform;
			go.transform.localScale=new Vector3(0.8f,0.8f,0.8f);
			go.transform.localPosition=Vector3.zero;

		}
		cardGrid.Reposition();
	}

	//zombie
	void InitZombieCards(){
		zombieAl.Add(new CardItemForShop("市民","zombie_01","最普通的僵尸，穿着背心，大裤衩，脚上拖着人字拖。日子过的比较休闲，对于肉的渴望似乎不那么强烈。"));
		zombieAl.Add(new CardItemForShop("小孩","zombie_02","矮小体型，行动很快，带着帽子，穿着休闲装背带裤。他们很顽皮，在路上飞快的奔跑。"));
		zombieAl.Add(new CardItemForShop("上班族","zombie_03","普通体型，但是移动速度稍快，因为他们要急着去上班，西装革履，带有领带，上班喜欢踩点。"));
		zombieAl.Add(new CardItemForShop("护士","zombie_04","普通体型，移动速度一般，穿着普通的护士装，注意他手里的麻醉针，可以让你的攻击变得迟钝并失去准确度。"));
		zombieAl.Add(new CardItemForShop("游泳健将"
		                                 ,"zombie_05","他们对水的渴望超过了对食物的渴望，他们会幻想自己在大海的怀抱里，随时会向前扎猛子，这时由于位置过低你是无法攻击到他的。"));
		zombieAl.Add(new CardItemForShop("老头","zombie_06","穿着那些打太极的老人家的标准装备。人不可貌相，不要激怒了老人家，他会发疯似的用功夫攻击周围的人或僵尸。"));
		zombieAl.Add(new CardItemForShop("厨师","zombie_07","一手平底锅，一手菜刀的刀盾组合，平底锅可以弹开攻击，注意丢向你的菜刀。会造成一定伤害，当然如果你能把菜刀打下来。"));
		zombieAl.Add(new CardItemForShop("城管","zombie_08","穿着工作制服，手持木棍，这是他们用来制服小贩的武器，他们会直接秒杀遇到的人类和僵尸。"));
		zombieAl.Add(new CardItemForShop("司机","zombie_09","普通体型，移动速度一般，他们坐在出租车里，注意他们的座驾，强度非常大。"));
		
		// Same build steps again, into zombieGrid.
		foreach(CardItemForShop cs in zombieAl){
			GameObject go=Instantiate(cardPrefab,Vector3.zero,cardPrefab.transform.rotation) as GameObject;
			go.GetComponent<InitIllustrateCards>().InitItem(cs.cardName,cs.cardSpriteName,cs.illustrateText,this);
			go.transform.parent=zombieGrid.transform;
			go.transform.localScale=new Vector3(0.8f,0.8f,0.8f);
			go.transform.localPosition=Vector3.zero;
			
		}
		zombieGrid.Reposition();
	}

}
