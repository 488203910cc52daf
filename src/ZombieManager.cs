/*
 * Spawns zombies from the "Zombies" pool and keeps every registered Zombie in an ArrayList so
 * group effects can reach them all. A spawn picks a type through RandomZombie unless
 * debugSelectZombie names one; SpawnZombie then takes the matching prefab and calls ZombieStart.
 * Kill, freeze, slow and notify loop over the list. Init sets the list, pool and GameLogic, and
 * RegisterObserver calls it if the list is still null.
 */
using UnityEngine;
using System.Collections;

public class ZombieManager : MonoBehaviour, Subject
{
    /// <summary>
    /// Choices for debugSelectZombie: Null keeps random selection, and selectZombieType maps each
    /// other value to the ZombieType of the same name.
    /// </summary>
    public enum zombieType
    {
        Null,
        Citizen,
        Boy,
        Clerk,
        Nurse,
        Geezer,
        Swimmer,
        TaxiDriver,
        Cook,
        CityManager
    }

    public zombieType debugSelectZombie;

    // 获得Zombie预设池的引用
    private SpawnPool pool;

    /// <summary>
    /// Passed to each ZombieDead call during KillAllZombies.
    /// </summary>
    public bool isDieByLion;

    // 第一类巨量僵尸使用的变量
    private int hugeAmountZombieCount;
    public int lastTime;


    // arrayList存放所有僵尸对象
    public ArrayList zombieArrayList;

    private GameLogic gl;

    public RandomZombie randomZombie;

    public void Init()
    {
        zombieArrayList = new ArrayList();
        pool = PoolManager.Pools["Zombies"];
        gl = GetComponent<GameLogic>();
    }

    //注册观察者，加入array里
    public void RegisterObserver(Zombie zombieObj)
    {
        if (zombieArrayList == null)
        {
            Init();
        }

        zombieArrayList.Add(zombieObj);
    }

    //删除观察者
    public void RemoveObserver(Zombie zombieObj)
    {
        zombieArrayList.Remove(zombieObj);
    }

    //广播给所有观察者（僵尸）,转发speedchange等通知
    public void NotifyObservers(NoticeType noticeType)
    {
        if (zombieArrayList != null)
        {
            // AcceptMessage runs while the live list is being enumerated, so it must not add or
            // remove zombies.
            foreach (Zombie obj in zombieArrayList)
            {
                obj.AcceptMessage(noticeType);
            }
        }
    }

    //杀死所有的僵尸
    public void KillAllZombies(bool isSendByPlayer1)
    {
        // This stays set afterwards; Zombie.LoseOneLife clears it before its own kills read it.
        isDieByLion = true;
        if (zombieArrayList != null)
        {
            // 把ArrayList数组里的元素拷贝到array数组里
            Zombie[] array = new Zombie[zombieArrayList.Count];
            // Kills run on a snapshot because ArrayList's enumerator throws if the list changes
            // during a foreach, and a killed zombie may leave the list.
            zombieArrayList.CopyTo(array);

            // 逐个杀死僵尸
            foreach (Zombie zombie in array)
            {
                zombie.ZombieDead(isSendByPlayer1, isDieByLion);
            }
            array = null;
        }
    }

    //冰冻所有僵尸
    public void FrozenZombie(float frozenTime)
    {
        // Plays the snow effect once, then freezes each registered zombie for frozenTime; the loop
        // needs zombieArrayList set by Init or registration.
        gl.PlayEffect(EffectType.Snow);

        foreach (Zombie obj in zombieArrayList)
        {
            obj.FrozenZombie(frozenTime);

        }
    }

    // 第一类巨量僵尸技能实现
    public void HugeAmountOfZombie(int mLastTime)
    {
        hugeAmountZombieCount = 0;
        lastTime = mLastTime;

        gl.soundManager.EffectSound(EffectSoundType.ZombieLaugh);
        // Calls HugeSpawn now and then every second. Each call spawns three zombies, and the timer
        // stops after lastTime calls, so lastTime 5 gives 15 zombies over seconds 0 to 4.
        InvokeRepeating("HugeSpawn", 0f, 1f);
    }

    public void HugeSpawn()
    {
        RandomCreateZombie();
        RandomCreateZombie();
        RandomCreateZombie();

        hugeAmountZombieCount++;
        if (hugeAmountZombieCount >= lastTime)
        {
            CancelInvoke("HugeSpawn");
        }
    }

    public void SlowAllZombies(float slowRate, float lastTime)
    {
        // The lastTime parameter here is a duration passed to each zombie and hides the lastTime
        // field.
        foreach (Zombie obj in zombieArrayList)
        {
            obj.SlowZombie(slowRate, lastTime);

        }
    }

    public void SpawnZombieAtPos(Vector3 pos, ZombieType zt)
    {
        // Only pos.x and pos.y are passed on; pos.z is dropped.
        SpawnZombie(zt, true, pos.x, pos.y);
    }

    // 生成随机僵尸
    public void RandomCreateZombie()
    {
        // A random type is drawn on every call, even when debugSelectZombie then replaces it, so
        // the RandomZombie array is still re-sorted.
        ZombieType zt = randomZombie.ChooseZombie();

        // 如果是随机模式
        if (debugSelectZombie == zombieType.Null)
        {

        }
        else
        {
            zt = selectZombieType(debugSelectZombie);
        }

        SpawnZombie(zt, false);
    }

    public ZombieType selectZombieType(zombieType type)
    {
        // Boy is the fallback for Null and any value not matched below.
        ZombieType returnZombie = ZombieType.Boy;

        switch (type)
        {
            case zombieType.Boy:
                returnZombie = ZombieType.Boy;
                break;
            case zombieType.Citizen:
                returnZombie = ZombieType.Citizen;
                break;
            case zombieType.CityManager:
                returnZombie = ZombieType.CityManager;
                break;
            case zombieType.Clerk:
                returnZombie = ZombieType.Clerk;
                break;
            case zombieType.Cook:
                returnZombie = ZombieType.Cook;
                break;
            case zombieType.Geezer:
                returnZombie = ZombieType.Geezer;
                break;
            case zombieType.Nurse:
                returnZombie = ZombieType.Nurse;
                break;
            case zombieType.Swimmer:
                returnZombie = ZombieType.Swimmer;
                break;
            case zombieType.TaxiDriver:
                returnZombie = ZombieType.TaxiDriver;
                break;
            default:
                returnZombie = ZombieType.Boy;
                break;
        }
        return returnZombie;
    }

    // 生成制定类型的僵尸，如随机僵尸，巨量僵尸
    private void SpawnZombie(ZombieType zt, bool specifyPos = false, float x = 0, float y = 0)
    {
        // ZombieType.human has no prefab of its own and spawns as Boy.
        if (zt == ZombieType.human)
        {
            zt = ZombieType.Boy;
        }

        Transform zombieTrans = null;
        // 根据传入的zombietype执行生成对应类型的僵尸
        switch (zt)
        {
            case ZombieType.Boy:
                // Each string must match a prefab name registered in the pool.
                zombieTrans = pool.Spawn(pool.prefabs["Boy"]);
                break;
            case ZombieType.Citizen:
                zombieTrans = pool.Spawn(pool.prefabs["Citizen"]);
                break;
            case ZombieType.CityManager:
                zombieTrans = pool.Spawn(pool.prefabs["CityManager"]);
                break;
            case ZombieType.Clerk:
                zombieTrans = pool.Spawn(pool.prefabs["Clerk"]);
                break;
            case ZombieType.Cook:
                zombieTrans = pool.Spawn(pool.prefabs["Cook"]);
                Vector3 temp = zombieTrans.transform.position;
                temp.Set(zombieTrans.transform.position.x, zombieTrans.transform.position.y, 0.3f);
                break;
            case ZombieType.Geezer:
                zombieTrans = pool.Spawn(pool.prefabs["Geezer"]);
                break;
            case ZombieType.Nurse:
                zombieTrans = pool.Spawn(pool.prefabs["Nurse"]);
                break;
            case ZombieType.Swimmer:
                zombieTrans = pool.Spawn(pool.prefabs["Swimmer"]);
                break;
            case ZombieType.TaxiDriver:
                zombieTrans = pool.Spawn(pool.prefabs["TaxiDriver"]);
                break;
            default:
                break;
        }

        Zombie zombie = zombieTrans.GetComponent<Zombie>();
        // 从prefab开始执行程序
        zombie.ZombieStart(specifyPos, x, y);
    }
}
