/*
 * Tracks which animal cards are unlocked as a string of flags saved in PlayerPrefs, and routes
 * coin purchases. Its state and references are static and filled by Init or UnlockAllAnimals, so
 * the static methods depend on one of them having run first. Money purchases go through Charge,
 * and coins are granted only in the success callback.
 */
using UnityEngine;
using System;

public class ShopItemDataManager : MonoBehaviour
{
    //表征小动物解锁的string，每个字符表示一张小动物卡片的解锁状态
    // 保存小动物卡片目前的解锁情况的字符串
    public static string animalCardString;

    // 游戏引用
    static GameLogic gl;

    // 场景引用
    static WidgetsManager widgetsManager;

    //人民币交易引用
    public static Charge charge;
    public GameObject chargeObj;

    // 记录购买的金币数
    static int currentCoin;

    // 初始化变量
    public void Init()
    {
        // 读取小动物解锁情况
        animalCardString = PlayerPrefs.GetString("animalCardString", "100000");
        Debug.Log(animalCardString);

        currentCoin = 0;
        // 绑定应用引用
        gl = GetComponent<GameLogic>();
        widgetsManager = GetComponent<WidgetsManager>();
        charge = chargeObj.GetComponent<Charge>();
    }

    // 解锁所有卡片
    public void UnlockAllAnimals()
    {
        // Every flag is set in memory only and nothing is written to PlayerPrefs, so a later Init
        // reads the saved string again.
        animalCardString = "111111";
        currentCoin = 0;
        gl = GetComponent<GameLogic>();
        widgetsManager = GetComponent<WidgetsManager>();
        charge = chargeObj.GetComponent<Charge>();
    }

    /// <summary>
    /// 判断传入的ID所代表的小动物是否能被玩家使用
    /// </summary>
    /// <param name="id">小动物卡片ID</param>
    /// <returns>能否使用</returns>
    public static bool GetLockStateForAnimalCard(int id)
    {
        bool canBeUsed = false;//是否能被使用
        if (HelpClass.GetBitNumber(animalCardString, id) == "1")
        {
            canBeUsed = true;
        }
        return canBeUsed;
    }

    /// <summary>
    /// 根据传入的小动物类型和大小信息
    /// 得到对应的卡片id，并判断该小动物是否已解锁
    /// </summary>
    /// <param name="at">动物类型</param>
    /// <param name="size">动物大小</param>
    /// <returns>能否使用</returns>
    public static bool CanUseThisAnimal(AnimalType at, int size)
    {
        bool result = false;//初始化能否使用此类型的动物
        int cardSlotID = 0;//通过小动物和大小得到的卡槽id
        // 根据动物类型确定起始卡槽id
        if (at == AnimalType.Monkey)
        {
            cardSlotID = 2;
        }
        else if (at == AnimalType.Bear)
        {
            cardSlotID = 4;
        }
        //看是否能使用此类型的id
        cardSlotID += size;
        result = GetLockStateForAnimalCard(cardSlotID);
        return result;
    }

    // 解锁一个小动物
    public static void UnlockAnimalCard(int id)
    {
        // Saves the updated string at once so the unlock persists.
        HelpClass.SetBitNumber(ref animalCardString, id, true);
        PlayerPrefs.SetString("animalCardString", animalCardString);
    }
    //解锁一个动物并减少金币
    public static bool BuyCard(int price)
    {
        bool result = false;
        //从gamelogic中减少对应数量金币，成功则返回true
        if (gl.reduceCoin(price))
        {
            result = true;
        }
        return result;
    }

    public static bool BuyCoinWithMoney(int price, int coinNum)
    {
        bool result = false;

        // Returns true as soon as the charge is started. currentCoin carries the coin amount to
        // SuccessBuyWithMoney, which adds it later.
        result = true;
        currentCoin = coinNum;

        ChargeSucceed cs = new ChargeSucceed(SuccessBuyWithMoney);
        charge.DoCoinCharge(price, cs);

        return result;
    }

    // 成功调用charge买金币的回调函数
    public static void SuccessBuyWithMoney(string isSuccess)
    {
        // Any result other than exactly "success" grants nothing and shows no message.
        if (isSuccess.Equals("success"))
        {
            widgetsManager.ShowTipWindow("购买金币成功，增加金币:"+currentCoin, 2.5f);
            gl.addCoin(currentCoin);
        }

    }
}
