// Stand-in for PoolManager (PathologicalGames), the object pooling plug-in: only what src/ calls.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public static class PoolManager
	{
		// The pools of the scene by name; a SpawnPool adds itself in Awake and leaves in OnDestroy.
		public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
	}

	public class SpawnPool : MonoBehaviour
	{
		// Set both before the object becomes active (Awake reads poolName; an empty name means the object's name).
		public string poolName = "";
		public Transform[] m_Prefabs = new Transform[0];

		class Item { public Transform prefab, inst; public bool spawned; }
		readonly List<Item> items = new List<Item>();
		string key;

		// The prefabs by name.
		public Dictionary<string, Transform> prefabs
		{
			get
			{
				var d = new Dictionary<string, Transform>();
				foreach (Transform p in m_Prefabs)
					if (p != null) d[p.name] = p;
				return d;
			}
		}

		void Awake()
		{
			key = string.IsNullOrEmpty(poolName) ? gameObject.name : poolName;
			PoolManager.Pools[key] = this;
		}

		void OnDestroy()
		{
			if (key != null && PoolManager.Pools.TryGetValue(key, out SpawnPool p) && p == this) PoolManager.Pools.Remove(key);
		}

		// An active copy of the prefab under the pool at pos: a despawned copy if there is one, else a new one.
		public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
		{
			items.RemoveAll(i => i.inst == null);
			Item it = items.Find(i => i.prefab == prefab && !i.spawned);
			if (it == null)
			{
				it = new Item { prefab = prefab, inst = UnityEngine.Object.Instantiate(prefab.gameObject).transform };
				items.Add(it);
				it.inst.SetParent(transform);
			}
			it.spawned = true;
			it.inst.localPosition = pos;
			it.inst.localRotation = rot;
			it.inst.gameObject.SetActive(true);
			return it.inst;
		}

		// Deactivates a spawned copy, keeping it for reuse.
		public void Despawn(Transform instance)
		{
			Item it = items.Find(i => i.inst == instance);
			if (it == null) { Console.Error.WriteLine("SpawnPool " + key + ": " + instance.name + " was not spawned by this pool"); return; }
			it.spawned = false;
			instance.gameObject.SetActive(false);
		}
	}
}
