/*
 * Runs a tutorial whose steps are tutorialObjs indices 0 to 4, shown one at a time. BeginTutorial
 * sets the static flags and shows step 0 after 30 seconds. FinishTutorial hides the current step
 * and, 10 seconds later, NextTurotial shows the next one, dropping a card before steps 2 and 3.
 * Finishing step 4 ends the tutorial and clears TutorialFlag.
 */
using UnityEngine;

public class TutorialManager : MonoBehaviour
{
    // 掉落卡片的预设类
    public GameObject dropCardPrefab;
    // 引用物体
    public WidgetsManager widgetsManager;
    public GameLogic gl;
    // 静态量，是否是新手教学状态
    public static bool TutorialFlag = false;
    public static bool TutorialFlagForThree = false;

    // 教学对象列表
    public GameObject[] tutorialObjs;
    // 记录当前教学状态索引
    public int current = -1;
    // 记录是否开始教学
    public bool shouldDoTutorial = false;
    // 开始时间
    private int tutorialBeginTime = 30;
    // 教学间隔
    private int tutorialInterval = 10;


    // Use this for initialization
    void Start()
    {
        current = -1;
    }

    // 开始新手教学
    public void BeginTutorial()
    {
        shouldDoTutorial = true;
        TutorialFlag = true;
        Debug.Log("reset background");
        gl.changeBackGround();
        Invoke("FirstTutorial", tutorialBeginTime);
    }

    // 进入第一个教程
    private void FirstTutorial()
    {
        current = 0;
        tutorialObjs[current].SetActive(true);
    }

    // 完成当前教学内容
    public void FinishTutorial(int index)
    {
        // Only the step now shown can be finished, so repeated or out-of-order calls do nothing:
        // FinishTutorial(2) while current is 1 is ignored.
        if (shouldDoTutorial && current == index)
        {
            // 隐藏当前教学，并进入下一节教学
            tutorialObjs[index].SetActive(false);
            current++;
            // current reaches 3 when step 2 is finished; TutorialFlagForThree then stays set,
            // since nothing here clears it.
            if (current == 3)
            {
                TutorialFlagForThree = true;
            }
            if (index == 4)
            {
                shouldDoTutorial = false;
                TutorialFlag = false;
            }
            else
            {
                // 间隔时间之后打开下一个教学界面
                Invoke("NextTurotial", tutorialInterval);

            }
        }
    }

    private void NextTurotial()
    {
        Debug.Log("current:" + current);
        if (current == 2)
        {
            // 生成卡片
            CreateRandomCard();
        }
        else if (current == 3)
        {
            CreateRescueCard();
        }
        // FinishTutorial already advanced current, so this shows the step after the one just
        // finished.
        tutorialObjs[current].SetActive(true);
    }

    private void CreateRescueCard()
    {
        string name = "card_" + 0;
        if (name != null)
        {
            Vector3 pos = new Vector3(-100, 100, 0);
            GameObject temp = Instantiate(dropCardPrefab, pos, Quaternion.identity) as GameObject;
            temp.transform.localScale = new Vector3(0.0044f, 0.005f, 0.005f);
            temp.transform.localPosition = new Vector3(temp.transform.localPosition.x, temp.transform.localPosition.y, temp.transform.localPosition.z - 0.5f);
            temp.GetComponentInChildren<UISlicedSprite>().spriteName = name;
            gl.soundManager.EffectSound(EffectSoundType.GetCard);
            // Sends OnClick to the card and its children, as if the player tapped it.
            temp.BroadcastMessage("OnClick");

            // The slot-purchase tip follows 5 seconds after the card drops.
            Invoke("showTip", 5);
        }
    }

    private void showTip()
    {
        widgetsManager.ShowTipWindow("可以点击加锁卡槽，购买卡槽哦", 3f);
    }

    // 生成教学用的卡片
    private void CreateRandomCard()
    {
        string name = "card_" + 6;
        if (name != null)
        {
            Vector3 pos = new Vector3(-100, 100, 0);
            GameObject temp = Instantiate(dropCardPrefab, pos, Quaternion.identity) as GameObject;
            temp.transform.localScale = new Vector3(0.0044f, 0.005f, 0.005f);
            temp.transform.localPosition = new Vector3(temp.transform.localPosition.x, temp.transform.localPosition.y, temp.transform.localPosition.z - 0.5f);
            temp.GetComponentInChildren<UISlicedSprite>().spriteName = name;
            gl.soundManager.EffectSound(EffectSoundType.GetCard);
            temp.BroadcastMessage("OnClick");
        }
    }
}
