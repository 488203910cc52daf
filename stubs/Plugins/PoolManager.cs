// Replacement of the PoolManager spawn pool (PoolManager, SpawnPool), written from the game's calls.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>The pools by name.</summary>
public static class PoolManager
{
	public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
}

/// <summary>Pools by name; a pool whose object was destroyed is dropped.</summary>
public class SpawnPoolsDict
{
	readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();

	public SpawnPool this[string poolName]
	{
		get
		{
			SpawnPool pool;
			if (pools.TryGetValue(poolName, out pool) && !pool) { pools.Remove(poolName); pool = null; }
			if (pool == null) throw new KeyNotFoundException("A pool with the name '" + poolName + "' was not found.");
			return pool;
		}
	}

	/// <summary>Makes a new pool on a new GameObject named poolName + "Pool" and registers it under poolName.</summary>
	public SpawnPool Create(string poolName)
	{
		GameObject owner = new GameObject(poolName + "Pool");
		SpawnPool pool = owner.AddComponent<SpawnPool>();
		pool.poolName = poolName;
		Add(pool);
		return pool;
	}

	internal void Add(SpawnPool pool)
	{
		pools[pool.poolName] = pool;
	}

	internal void Remove(SpawnPool pool)
	{
		SpawnPool known;
		if (pools.TryGetValue(pool.poolName, out known) && known == pool) pools.Remove(pool.poolName);
	}
}

/// <summary>The prefabs a pool knows, by prefab name.</summary>
public class PrefabsDict
{
	readonly Dictionary<string, Transform> prefabs = new Dictionary<string, Transform>();

	public Transform this[string prefabName]
	{
		get
		{
			Transform prefab;
			if (!prefabs.TryGetValue(prefabName, out prefab))
				throw new KeyNotFoundException("A prefab with the name '" + prefabName + "' is not in the pool.");
			return prefab;
		}
	}

	internal void Add(Transform prefab)
	{
		if (!prefabs.ContainsKey(prefab.name)) prefabs[prefab.name] = prefab;
	}
}

/// <summary>
/// A pool of instances under its own object (`group`). Spawn reuses an inactive instance of the
/// prefab or clones a new one under the group, places and activates it and broadcasts OnSpawned;
/// Despawn broadcasts OnDespawned and deactivates it. The pool registers itself in
/// PoolManager.Pools under poolName (default: its object's name without "Pool") at Awake.
/// </summary>
public class SpawnPool : MonoBehaviour
{
	public string poolName = "";
	public readonly PrefabsDict prefabs = new PrefabsDict();

	readonly List<Transform> spawned = new List<Transform>();
	readonly List<Transform> despawned = new List<Transform>();
	readonly Dictionary<Transform, Transform> prefabOf = new Dictionary<Transform, Transform>();
	readonly Dictionary<Transform, int> counts = new Dictionary<Transform, int>();

	/// <summary>The pool's transform: the parent of its instances.</summary>
	public Transform group
	{
		get { return transform; }
	}

	void Awake()
	{
		if (string.IsNullOrEmpty(poolName))
		{
			poolName = gameObject.name;
			if (poolName.EndsWith("Pool")) poolName = poolName.Substring(0, poolName.Length - 4);
		}
		PoolManager.Pools.Add(this);
	}

	void OnDestroy()
	{
		PoolManager.Pools.Remove(this);
	}

	/// <summary>For the scene builders: registers a prefab under its name (prefabs[name]).</summary>
	public void AddPrefab(Transform prefab)
	{
		prefabs.Add(prefab);
	}

	/// <summary>Spawns at the origin with no rotation.</summary>
	public Transform Spawn(Transform prefab)
	{
		return Spawn(prefab, new Vector3(0f, 0f, 0f), Quaternion.identity);
	}

	public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
	{
		if (!prefab) throw new ArgumentNullException("prefab");
		prefabs.Add(prefab);

		Transform inst = null;
		for (int i = 0; i < despawned.Count; i++)
		{
			Transform t = despawned[i];
			if (!t) { despawned.RemoveAt(i); i--; continue; }
			if (prefabOf[t] == prefab)
			{
				inst = t;
				despawned.RemoveAt(i);
				break;
			}
		}

		if (!inst)
		{
			inst = (Transform)UnityEngine.Object.Instantiate(prefab, pos, rot);
			int n;
			counts.TryGetValue(prefab, out n);
			counts[prefab] = ++n;
			inst.name = prefab.name + n.ToString("000");
			prefabOf[inst] = prefab;
		}
		inst.parent = group;
		inst.position = pos;
		inst.rotation = rot;
		inst.gameObject.SetActive(true);

		spawned.Add(inst);
		inst.gameObject.BroadcastMessage("OnSpawned", SendMessageOptions.DontRequireReceiver);
		return inst;
	}

	/// <summary>Broadcasts OnDespawned, then deactivates the instance and keeps it for reuse.</summary>
	public void Despawn(Transform instance)
	{
		if (!instance || !spawned.Contains(instance))
		{
			Debug.Log("SpawnPool " + poolName + ": " + (instance ? instance.name : "null") + " is not a spawned instance of this pool.");
			return;
		}
		spawned.Remove(instance);
		despawned.Add(instance);
		instance.gameObject.BroadcastMessage("OnDespawned", SendMessageOptions.DontRequireReceiver);
		instance.parent = group;
		instance.gameObject.SetActive(false);
	}

	/// <summary>Despawns every spawned instance.</summary>
	public void DespawnAll()
	{
		foreach (Transform t in new List<Transform>(spawned))
		{
			if (t) Despawn(t);
			else spawned.Remove(t);
		}
	}
}
