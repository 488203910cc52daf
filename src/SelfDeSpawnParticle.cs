/*
 * A pooled particle that returns itself to the "Zombies" pool 3 s after each spawn.
 */
using UnityEngine;

public class SelfDeSpawnParticle : MonoBehaviour {

	void OnSpawned()
	{
		Invoke("DespawnSelf",3.0f);
	}

	void DespawnSelf()
	{
		PoolManager.Pools["Zombies"].Despawn(transform);
	}
}
