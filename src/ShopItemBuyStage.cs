/*
 * Runs one shop entry. An entry is either an animal card unlocked with coins or a coin pack bought
 * with money. Start loads the saved lock state through the Unlock setter, which also shows or
 * hides the lock and sets the price text. A click opens the shared unlock window with the price
 * and tells buyButton which entry opened it. BuyCard then charges through ShopItemDataManager, and
 * for animal cards it also saves the unlock.
 */
using UnityEngine;

public class ShopItemBuyStage : MonoBehaviour {
    public int id;//卡片ID，也是数据对应的ID
    public int unlockPrice;//解锁价格
    public bool isAnimalCard;//是否动物牌
    public GameObject unlockWindow;//解锁窗口
    public UILabel unlockPriceLabel;//解锁价格标签，显示解锁价格
    public GameObject lockObj;//锁
    public UILabel priceLabel;  //购买价格标签
    public BuyButton buyButton;//买按钮
    public int coinNum; //金币数量
    private bool unlock;
    public bool Unlock {
        get
        {
            return unlock;
        }
        set
        {
            // For coin packs the lock object is left alone, and the label shows unlockPrice in
            // yuan whatever value is set.
            if (!isAnimalCard)
            {
                priceLabel.text = unlockPrice + "元";
            }
            else {
                if (value)
                {
                    lockObj.SetActive(false);
                    priceLabel.text = string.Empty;
                }
                else {
                    if (isAnimalCard) { lockObj.SetActive(true); }
                    priceLabel.text = unlockPrice + "金币";
                }
            }
            unlock = value;
        }
       
  }
	// Use this for initialization
	void Start () {
       Unlock = ShopItemDataManager.GetLockStateForAnimalCard(id);
	}
    void OnClick() {
        //如果是动物卡
        if (isAnimalCard)
        {
            // Clicking an animal card that is already unlocked does nothing.
            if (!Unlock)
            {
                unlockWindow.SetActive(true);
                unlockPriceLabel.text = "需要花费" + unlockPrice + "金币"; //设置解锁价格显示            
                buyButton.ChioceCard(gameObject, false);
            }
        }
        else
        {
            unlockWindow.SetActive(true);
            unlockPriceLabel.text = "需要花费" + unlockPrice + "RMB"; //设置解锁价格显示   
            //记录打开窗口时点击的对象
            buyButton.ChioceCard(gameObject, false);
        }
    } 
    /// <summary>
    /// 买卡
    /// </summary>
    public void BuyCard() {
        if (isAnimalCard)
        {
            if (ShopItemDataManager.BuyCard(unlockPrice)) //尝试购买
            {
                Unlock = true;
                UnlockAnimal();
                unlockWindow.SetActive(false);
            }
            else
            {
                // A failed coin purchase keeps the window open with a shortage message; a failed
                // money purchase leaves the window unchanged.
                unlockPriceLabel.text = "金币不足";
            }

        }
        else {
            if (ShopItemDataManager.BuyCoinWithMoney(unlockPrice, coinNum))
            {
                unlockWindow.SetActive(false);
            }
        }
    }
    /// <summary>
    /// 解锁动物，并保存信息
    /// </summary>
    void UnlockAnimal()
    {
        ShopItemDataManager.UnlockAnimalCard(id);
    }
}
