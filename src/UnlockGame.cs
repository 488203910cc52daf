using UnityEngine;

public class UnlockGame : MonoBehaviour
{
    // 游戏引用
    public GameLogic gl;
    public ShopItemDataManager shopItemDataManager;
    //解锁游戏的UI对象
    public GameObject unlockObj;
    public UILabel unlockLabel;
    // 计费交易
    public Charge charge;
    // 场景引用
    public WidgetsManager widgetsManager;
    // 教程管理
    private TutorialManager tutorilManager;

    // 是否执行解锁功能
    public bool shouldDoUnlock = true;
    //是否第一次玩游戏
    public bool firstPlay = true;
    //开始解锁游戏时间
    private int unlockGameLength = 180;
    // 解锁获得的金币
    private int unlockedCoin = 500;
    // 解锁游戏所用的钱
    private int unlockPrice = 5;

    // 初始化信息
    public void Init()
    {
        int fp = PlayerPrefs.GetInt("firstPlay", 0);
        // A stored 0 or no key at all counts as the first play.
        firstPlay = fp == 0 ? true : false;

        // 绑定引用
        tutorilManager = GetComponent<TutorialManager>();

        if (shouldDoUnlock)
        {
            // 如果是第一次玩游戏，则执行新手教学和解锁游戏的函数
            if (firstPlay)
            {
                CardDataManager.initCardStack();

                shopItemDataManager.UnlockAllAnimals();

                tutorilManager.BeginTutorial();
                // The trial lasts 180 seconds of scaled time from the start of the first play,
                // then the unlock prompt pauses the game.
                Invoke("ShowUnlockWindow", unlockGameLength);
            }
            else
            {
                // The static flag outlives the scene: a trial's unfinished tutorial must not go on
                // after the unlock's reload (it stops card drops).
                TutorialManager.TutorialFlag = false;
                CardDataManager.Init();
                shopItemDataManager.Init();
            }
        }
        else
        {
            // 不执行解锁功能时直接读取存档数据
            CardDataManager.Init();
            shopItemDataManager.Init();
        }
    }

    // 试玩时间到，显示解锁按钮
    public void ShowUnlockWindow()
    {
        // 暂停游戏
        Time.timeScale = 0;
        unlockLabel.text = "试玩结束！花费" + unlockPrice + "元解锁游戏？";
        unlockObj.SetActive(true);
    }

    private void Unlock()
    {
        // Marked as played before the charge, so the trial never runs again even if the purchase
        // fails.
        PlayerPrefs.SetInt("firstPlay", 1);
        unlockObj.SetActive(false);
        if (charge)
        {
            ChargeSucceed cs = new ChargeSucceed(SuccessfulUnlockGame);
            charge.UnlockGame(unlockPrice, cs);
        }
        // Invokes run on scaled time, so the pause ends here. If no success callback comes within
        // 5 seconds, the unlock is cancelled; a success callback cancels this and reloads.
        Time.timeScale = 1;
        Invoke("CancelUnlock", 5f);
    }

    // 取消解锁，清空金币并返回菜单
    private void CancelUnlock()
    {
        // 如果取消函数正在执行，就关掉执行
        if (IsInvoking("CancelUnlock"))
        {
            CancelInvoke("CancelUnlock");
        }
        Debug.Log("cancel unlock");
        // 恢复游戏暂停时间
        Time.timeScale = 1;
        // 记录本次登陆游戏
        PlayerPrefs.SetInt("firstPlay", 1);
        // 解锁面板取消显示
        unlockObj.SetActive(false);
        // 重置金币值
        gl.gm.ClearGold();
        // 提示取消解锁游戏，2秒后返回菜单界面
        widgetsManager.ShowTipWindow("取消解锁 ，游戏回到菜单界面", 2f);
        Invoke("LoadMenuLevel", 2f);
    }

    // 解锁游戏成功
    private void SuccessfulUnlockGame(string isSuccess)
    {
        if (isSuccess.Equals("success"))
        {
            // 如果解锁游戏成功取消Cancel函数
            if (IsInvoking("CancelUnlock"))
            {
                CancelInvoke("CancelUnlock");
            }
            // Shown first, then force mode blocks later tips, so this message stays until the reload.
            widgetsManager.ShowTipWindow("解锁成功，奖励金币" + unlockedCoin + ",游戏即将重新加载。", 3.0f);
            widgetsManager.inForceMode = true;
            gl.gm.addGold(unlockedCoin, true);
            gl.gm.SaveGold();
            PlayerPrefs.SetInt("active", 1);

            Invoke("ReloadLevel", 3f);
        }
        else
        {
            CancelUnlock();
        }
    }

    // 加载菜单界面
    private void LoadMenuLevel()
    {
        Debug.Log("load menu level");
        Application.LoadLevel("Menu");
    }

    //重新载入游戏
    private void ReloadLevel()
    {
        Debug.Log("reload fightscene");
        Application.LoadLevel("FightScene");
    }
}
