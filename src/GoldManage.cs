/*
 * Keeps each player's coin wallet and its on-screen label, and saves one total in PlayerPrefs.
 * init picks where the coins come from by mode: mode 2 gives both players setGold each and saves
 * nothing, while any other mode loads the saved total into player 1's wallet and starts saving it
 * on a timer. addGold and reduceGold change the wallets. The player 1 path also copies the wallet
 * into goldNum, the value SaveGold writes, so the saved total follows player 1 only.
 */
using UnityEngine;

public class GoldManage : MonoBehaviour
{
    // 对应松鼠，猴子，熊的价格
    public static int squirrelBulletPrice1 = 1;
    public static int squirrelBulletPrice2 = 2;
    public static int squirrelBulletPrice3 = 3;
    public static int monkeyBulletPrice1 = 4;
    public static int monkeyBulletPrice2 = 6;
    public static int monkeyBulletPrice3 = 6;

    public static int bearBulletPrice1 = 6;
    public static int bearBulletPrice2 = 8;
    public static int bearBulletPrice3 = 9;

    public UILabel goldPlayer1;
    public UILabel goldPlayer2;
    public bool IsDebugDeleteAll;
    public bool isDebug;
    /// <summary>
    /// While isDebug is set, LoadGold uses this amount instead of the saved total.
    /// </summary>
    public int isDebugGetGold;

    public int setGold;

    public int goldNum;
    public int goldNumPlayer1;
    public int goldNumPlayer2;

    public Achievement achievement;

    public WidgetsManager widgetManager;

    // Use this for initialization
    void Start()
    {
        if (IsDebugDeleteAll)
        {
            // Wipes every PlayerPrefs key, including the saved gold total, before init can load
            // it.
            PlayerPrefs.DeleteAll();
        }

        widgetManager = GetComponent<WidgetsManager>();
    }

    public void init()
    {
        if (CrossScene.GetMode() == 2)
        {
            goldNumPlayer1 = setGold;
            goldNumPlayer2 = setGold;

            goldPlayer1.text = goldNumPlayer1 + "";
            goldPlayer2.text = goldNumPlayer2 + "";
        }
        else
        {
            // LoadGold fills goldNum, which then seeds player 1's wallet.
            LoadGold();
            goldNumPlayer1 = goldNum;
            goldPlayer1.text = goldNumPlayer1 + "";

            // Saves the total every 30 seconds, starting 30 seconds in; a two-player match's
            // wallets are not the saved total, so they are not saved.
            InvokeRepeating("SaveGold", 30, 30);
        }
    }

    void LoadGold()
    {
        if (isDebug)
        {
            goldNum = isDebugGetGold;
            return;
        }

        // 如果不存在记录游戏进度的key，则初始化金币总数为1000个
        goldNum = PlayerPrefs.GetInt(PlayerPreKey.GoldSum, 1000);
    }

    // 重置金币总数为零，一般在取消解锁游戏之后执行
    public void ClearGold()
    {
        goldNum = 0;
        SaveGold();
    }

    public void SaveGold()
    {
        PlayerPrefs.SetInt(PlayerPreKey.GoldSum, goldNum);
    }

    // Called after player 1's wallet is changed directly (shop purchases, coin packs), so the
    // saved total follows it as it does in addGold.
    public void updateGold()
    {
        goldNum = goldNumPlayer1;
        goldPlayer1.text = goldNumPlayer1 + "";
    }

    /// <summary>
    /// Adds num to one wallet (negative to spend) and clamps the result at zero: player 1 with 3
    /// coins and addGold(-5) ends at 0. Only the player 1 branch updates goldNum and, in mode 1,
    /// passes the change and new total to the achievement tracker.
    /// </summary>
    public void addGold(int num, bool toBottomPlayer = true)
    {
        if (toBottomPlayer)
        {
            goldNumPlayer1 += num;

            if (goldNumPlayer1 < 0)
            {
                goldNumPlayer1 = 0;
            }

            goldNum = goldNumPlayer1;

            if (CrossScene.GetMode() == 1)
            {
                achievement.ChangeCoin(num, goldNum);
            }

            goldPlayer1.text = goldNumPlayer1 + "";
        }
        else
        {
            goldNumPlayer2 += num;

            if (goldNumPlayer2 < 0)
            {
                goldNumPlayer2 = 0;
            }

            goldPlayer2.text = goldNumPlayer2 + "";
        }
    }

    private void ShowNotEnoughMoney()
    {
        widgetManager.ShowTipWindow("金币不足，请至商店界面购买", 2f);
    }

    public bool reduceGold(int num, BatteryAction.BatteryType type)
    {
        // In mode 2 each battery spends from its own player's wallet. The check uses >=, so a
        // purchase that exactly empties the wallet goes through, and addGold's clamp never
        // triggers from here.
        if (CrossScene.GetMode() == 2)
        {
            if (type == BatteryAction.BatteryType.Player1)
            {
                if (goldNumPlayer1 >= num)
                {
                    addGold(-num, true);

                    return true;
                }

                // A refused purchase shows the shop tip and leaves the wallet untouched.
                ShowNotEnoughMoney();

                return false;
            }
            else
            {
                if (goldNumPlayer2 >= num)
                {
                    addGold(-num, false);

                    return true;
                }

                ShowNotEnoughMoney();

                return false;
            }
        }

        // 其他模式只使用玩家1的金币
        if (goldNumPlayer1 >= num)
        {
            addGold(-num, true);

            return true;
        }

        ShowNotEnoughMoney();

        return false;
    }
}
