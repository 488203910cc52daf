/*
 * Observer contract: zombies register and unregister, and are notified with a NoticeType.
 */
using UnityEngine;
public interface Subject
{
    void RegisterObserver(Zombie zombieObj);
    void RemoveObserver(Zombie zombieObj);
    void NotifyObservers(NoticeType noticeType);
}
