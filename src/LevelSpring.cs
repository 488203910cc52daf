/*
 * Snaps a UIScrollBar to one of five pages after the user drags it. OnPress records the bar value
 * on press. On release it chooses the next, previous or same page from the drag distance and sets
 * the target value. Update then eases the bar toward that target each frame and disables the drag
 * panels while it moves. pageIndex, suitableValue and the other statics are shared by every
 * instance.
 */
using UnityEngine;

public class LevelSpring : MonoBehaviour
{
    //被拖动ScrollBar的引用
    public UIScrollBar me;
    //滑动块的引用
    public UIDragPanelContents[] drag1;

    /// <summary>
    /// Records whether the drag panels are enabled, so Update toggles them only when the state
    /// changes, not every frame.
    /// </summary>
    private bool isCanBeDrag = true;

    private float initialValue;

    private bool initMove = true;
    //松手后是否需要自动移动
    public bool isNeedMove;
    //松手后是否超过手动固定的值需要回归

    private bool isNeedRecovery;
    //向左移动 减小
    private bool moveLeft;
    //向右移动 增加
    private bool moveRight;
    //根据值加到更新数
    private static int pageIndex = 0;
    //移动到适合的地点位置
    private static float suitableValue;

    private static float moveFactor;

    private static float currentScrollValue;
    // Use this for initialization
    void Start()
    {
        InitData();
    }

    //注入数据
    void InitData()
    {
        pageIndex = 0;
    }
    // Update is called once per frame
    void Update()
    {

        //初始化物体位置
        if (initMove)
        {
            // On the first frame the bar is forced to 0, matching page 0, before any snapping
            // runs.
            me.scrollValue = 0;
            initMove = false;
            return;
        }

        //自动移动时禁止拖动，停止后恢复拖动
        if (isNeedMove && isCanBeDrag)
        {
            for (int i = 0; i < drag1.Length; i++)
            {
                drag1[i].enabled = false;
            }

            isCanBeDrag = false;
        }
        else if (!isNeedMove && !isCanBeDrag)
        {
            for (int i = 0; i < drag1.Length; i++)
            {
                drag1[i].enabled = true;
            }

            isCanBeDrag = true;
        }

        if (isNeedMove)
        {
            //获取当前scrollBar浮标的值
            currentScrollValue = me.scrollValue;
            // Ends the move when the bar already sits exactly on the target.
            if (currentScrollValue == suitableValue)
            {
                isNeedMove = false;
                moveLeft = false;
                moveRight = false;
                return;
            }
            //拖动距离太小，需要恢复原状
            if (isNeedRecovery)
            {
                // The recovery, left and right branches differ only in the flag they clear. Within
                // 0.008666667 of the target the bar jumps onto it and the move ends, because Lerp
                // alone only approaches the target.
                if (Mathf.Abs(currentScrollValue - suitableValue) < 0.008666667f)
                {
                    me.scrollValue = suitableValue;
                    isNeedMove = false;
                    isNeedRecovery = false;
                    return;
                }
                // Each frame moves a fraction deltaTime*5 of the remaining distance, so the motion
                // slows as the bar nears the target.
                me.scrollValue = Mathf.Lerp(me.scrollValue, suitableValue, Time.deltaTime * 5f);

            }
            else if (moveLeft)
            {
                if (Mathf.Abs(currentScrollValue - suitableValue) < 0.008666667f)
                {
                    me.scrollValue = suitableValue;
                    isNeedMove = false;
                    moveLeft = false;
                    return;
                }
                me.scrollValue = Mathf.Lerp(me.scrollValue, suitableValue, Time.deltaTime * 5f);
            }
            else if (moveRight)
            {
                if (Mathf.Abs(currentScrollValue - suitableValue) < 0.008666667f)
                {
                    me.scrollValue = suitableValue;
                    isNeedMove = false;
                    moveRight = false;
                    return;
                }
                me.scrollValue = Mathf.Lerp(me.scrollValue, suitableValue, Time.deltaTime * 5f);
            }
        }
    }

    void OnPress(bool isPress)
    {
        //当手按下的那一刻记录浮标的位置
        if (isPress && !isNeedMove)
        {
            initialValue = me.scrollValue;
        }
        //手放开相应的操作
        if (!isPress && !isNeedMove)
        {
            //向右拖动
            if ((initialValue - me.scrollValue) < -0.0125f)
            {

                pageIndex++;
                if (pageIndex >= 4)
                {
                    pageIndex = 4;
                }
                isNeedMove = true;
                moveRight = true;
            }
            //向左拖动
            else if ((initialValue - me.scrollValue) > 0.0125f)
            {
                pageIndex--;
                if (pageIndex <= 0)
                {
                    pageIndex = 0;
                }
                isNeedMove = true;
                moveLeft = true;
            }
            //恢复
            else
            {
                isNeedMove = true;
                isNeedRecovery = true;
            }
            // Pages map to quarter steps: page 2 gives 0.25*2 = 0.5, and pages 0 to 4 span the bar
            // from 0 to 1.
            suitableValue = (1f / (4)) * pageIndex;
        }
    }
}
