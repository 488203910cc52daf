/*
 * Spawns random human characters under humanRoot and keeps every spawned one in an ArrayList so
 * they can all be rescued at once. InitWithBeginSpawnHumanTimeAndInterval starts steady spawning
 * on a repeating timer, and HugeAmountOfHuman adds a burst of one human per second. Both go
 * through RandomCreateHuman, which instantiates the prefab, hands it the stored GameLogic and
 * registers it.
 */
using UnityEngine;
using System.Collections;
using System;

public class HumanManager : MonoBehaviour
{
    public GameObject humanBoy;
    public GameObject humanClerk;
    public GameObject humanNurse;


    //出生的时间和出生间隔
    private int beginSpawnTime;
    private int spawnInterval;

    //gamelogic
    private GameLogic gl;

    //huge amount human
    private int hugeAmountHumanCount;
    public int lastTime;

    // arrayList存放所有人类对象
    public ArrayList humanArrayList;
    // 人类对象的父节点
    public Transform humanRoot;

    public void Init()
    {
        humanArrayList = new ArrayList();
    }

    //注册观察者，加入array里
    public void RegisterObserver(Human humanObj)
    {
        // Lazy creation lets registration work even if Init was never called.
        if (humanArrayList == null)
        {
            Init();
        }

        humanArrayList.Add(humanObj);
    }

    //删除观察者
    public void RemoveObserver(Human humanObj)
    {
        humanArrayList.Remove(humanObj);
    }

    //广播给所有观察者（人类），目前不处理任何通知
    public void NotifyObservers(NoticeType noticeType)
    {

    }

    public void InitWithBeginSpawnHumanTimeAndInterval(int mbeginSpawnTime, int mspawnInterval, GameLogic mgl)
    {
        beginSpawnTime = mbeginSpawnTime;
        spawnInterval = mspawnInterval;

        gl = mgl;

        // InvokeRepeating takes seconds, so the two ints become the delay before the first spawn
        // and the period between spawns.
        InvokeRepeating("RandomCreateHuman", beginSpawnTime, spawnInterval);
    }

    void RandomCreateHuman()
    {
        HumanType ht = HelpClass.GetRandomEnum<HumanType>(1);
        GameObject tempHuman = null;
        switch (ht)
        {
            case HumanType.Boy:
                tempHuman = Instantiate(humanBoy, Vector3.zero, humanBoy.transform.rotation) as GameObject;
                break;
            case HumanType.Clerk:
                tempHuman = Instantiate(humanClerk, Vector3.zero, humanBoy.transform.rotation) as GameObject;
                break;
            case HumanType.Nurse:
                tempHuman = Instantiate(humanNurse, Vector3.zero, humanBoy.transform.rotation) as GameObject;
                break;
            default:
                Debug.LogError("unknown humantype");
                break;
        }

        //放到HumanManager做的子对象上
        tempHuman.transform.parent = humanRoot;

        Human tempHumanComponent = tempHuman.GetComponent<Human>();

        //初始化human
        tempHumanComponent.InitFromGameLogic(gl);

        // 将生成的人类注册为观察者
        RegisterObserver(tempHumanComponent);
    }

    public void HugeAmountOfHuman(int mLastTime)
    {
        hugeAmountHumanCount = 0;
        lastTime = mLastTime;

        // Starts one spawn per second, beginning immediately. SpawnHuman stops the timer after
        // lastTime spawns, so lastTime 5 gives spawns at seconds 0 to 4.
        InvokeRepeating("SpawnHuman", 0f, 1f);


    }

    public void SpawnHuman()
    {
        RandomCreateHuman();


        hugeAmountHumanCount++;
        if (hugeAmountHumanCount >= lastTime)
        {
            CancelInvoke("SpawnHuman");
        }
    }

    public void RescueAllHumans()
    {
        if (humanArrayList == null)
        {
            return;
        }

        // 把ArrayList数组里的元素拷贝到array数组里
        Human[] array = new Human[humanArrayList.Count];
        humanArrayList.CopyTo(array);


        foreach (Human human in array)
        {
            human.Rescue();
        }
    }
}
