/*
 * Shows short timed messages in one shared window and spawns floating coin numbers from the
 * "Zombies" pool. Tips and achievements write to the same window and label, and inForceMode blocks
 * both, so a message already shown cannot be replaced.
 */
using UnityEngine;

// 场景细节管理器，减少场景引用
public class WidgetsManager : MonoBehaviour
{
    // 获得Zombie预设池的引用
    private static SpawnPool pool;

    public GameObject achieveWindow;
    public UILabel achieveText;
    public bool inForceMode = false;

    // Use this for initialization
    void Start()
    {
        // pool is static and set only here, so ShowCoinInfo works only after some WidgetsManager
        // has started.
        pool = PoolManager.Pools["Zombies"];
    }

    // 新生成金币显示物体
    public static void ShowCoinInfo(Vector3 coinPos, int coinValue)
    {
        // z负值是朝向玩家的
        coinPos.z -= 0.5f;
        // y值略加调整
        coinPos.y -= 0.05f;

        Transform coinNumTrans = pool.Spawn(pool.prefabs["CoinNum"], coinPos, Quaternion.Euler(0, 180, 0));
        CoinJump coinJump = coinNumTrans.GetComponent<CoinJump>();

        // 执行加载对象函数
        coinJump.Init(coinValue, pool);
    }

    // disActiveTime后隐藏成就提示窗口
    public void ShowAchieveWinodow(string achieveTyep, float disActiveTime)
    {
        // 强制显示模式下不更新窗口
        if (inForceMode)
        {
            return;
        }

        // 激活窗口，并更新文本
        achieveWindow.SetActive(true);
        achieveText.text = "获得成就：" + achieveTyep;
        if (achieveWindow.activeInHierarchy)
        {
            // Cancelling the pending DisShow stops an older timer from hiding this newer message
            // early, so the new message stays for its full disActiveTime.
            CancelInvoke("DisShow");
        }
        Invoke("DisShow", disActiveTime);
    }

    private void DisShow()
    {
        achieveWindow.SetActive(false);
    }

    // disActiveTime后隐藏提示窗口
    public void ShowTipWindow(string tipString, float disActiveTime)
    {
        // 强制显示模式下不更新窗口
        if (inForceMode)
        {
            return;
        }

        // 激活窗口，并更新文本
        achieveWindow.SetActive(true);
        achieveText.text = tipString;
        if (achieveWindow.activeInHierarchy)
        {
            CancelInvoke("DisShow");
        }
        Invoke("DisShow", disActiveTime);
    }
}
