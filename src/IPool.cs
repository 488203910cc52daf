/*
 * Contract for pooled objects that can be reactivated and deactivated.
 */
using UnityEngine;
public interface IPool
{
    void ReActive();
    void DisActive();
}
