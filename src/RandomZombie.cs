/*
 * Picks a zombie type by weighted lottery. Each RandomZombieItems holds a type and a weight
 * maxValue. ChooseZombie draws a fresh random value below each weight, sorts the array by those
 * draws in descending order with ZombieComparer, and returns the type now first. Higher weights
 * win more often because they can draw larger values.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class RandomZombieItems
{
    public ZombieType zombieType;
    public int maxValue;
    public int currentValue;

    public RandomZombieItems(ZombieType zombieType, int maxValue)
    {
        // 初始化类型和最大随机值（值越大，越容易被选中）
        this.zombieType = zombieType;
        this.maxValue = maxValue;
    }
}

public class ZombieComparer : IComparer
{
    public int Compare(object r1, object r2)
    {
        int result = 0;

        RandomZombieItems item1 = ((RandomZombieItems)r1);
        RandomZombieItems item2 = ((RandomZombieItems)r2);

        // A larger currentValue sorts first (-1), so after Array.Sort the winning item sits at
        // index 0.
        if (item1.currentValue > item2.currentValue)
        {
            result = -1;
        }
        else if (item1.currentValue < item2.currentValue)
        {
            result = 1;
        }
        else
        {
            // 如果随机到的值相同
            // 则采用另一种策略，将剔除值高的往后放

                int tempValue1 = UnityEngine.Random.Range(0, 100 - item1.maxValue);
                int tempValue2 = UnityEngine.Random.Range(0, 100 - item2.maxValue);                
                result = tempValue1 >= tempValue2 ? -1 : 1;
        }

        return result;
    }
}

public class RandomZombie : MonoBehaviour
{
    // 僵尸数组，用于记录随机几率和僵尸
    public RandomZombieItems[] randomZombieItems;

    // 记录是否已经初始化
    private bool hasInited = false;

    // 定义各个僵尸的最大随机值
    private int zombieCitizen = 20;

    private int zombieBoy = 35;
    private int zombieClerk = 30;
    private int zombieNurse = 20;
    private int zombieGeezer = 20;
    private int zombieSwimmer = 20;
    private int zombieTaxiDriver = 5;
    private int zombieCook = 15;
    private int zombieCityManager = 10;

    // Use this for initialization
    void Start()
    {
        Init();
    }

    // 初始化数组
    public void Init()
    {
        randomZombieItems = new RandomZombieItems[]
        {
            // 最大随机值越大，则此僵尸被选的概率越大
            new RandomZombieItems(ZombieType.Boy, zombieBoy),
            new RandomZombieItems(ZombieType.Citizen, zombieCitizen),
            new RandomZombieItems(ZombieType.CityManager, zombieCityManager),
            new RandomZombieItems(ZombieType.Clerk, zombieClerk),
            new RandomZombieItems(ZombieType.Cook, zombieCook),
            new RandomZombieItems(ZombieType.Geezer, zombieGeezer),
            new RandomZombieItems(ZombieType.Nurse, zombieNurse),
            new RandomZombieItems(ZombieType.Swimmer, zombieSwimmer),
            new RandomZombieItems(ZombieType.TaxiDriver, zombieTaxiDriver)
        };

        hasInited = true;
    }

    // 给数组里的每个单元设置随机数
    private void SetRandomValues()
    {
        for (int i = 0; i < randomZombieItems.Length; i++)
        {
            RandomZombieItems tempItem = randomZombieItems[i];
            // 0到最大随机值范围的随机数
            tempItem.currentValue = UnityEngine.Random.Range(0, tempItem.maxValue);
        }
    }

    // 排序，得到最终随机结果，即决定哪个僵尸被选到
    private void SortZombieItemArray()
    {
        IComparer comparer = new ZombieComparer();
        // The sort reorders randomZombieItems in place, so the array order changes between calls;
        // Init rebuilds it in the listed order.
        Array.Sort(randomZombieItems, comparer);
    }

    public ZombieType ChooseZombie()
    {
        // 如果还没有初始化，执行初始化操作
        if (!hasInited)
        {
            Init();
        }

        // 1.设置随机数
        SetRandomValues();
        // 2.排序
        SortZombieItemArray();
        // 3.随机结果
        return randomZombieItems[0].zombieType;
    }
}
