// Stand-in for PathologicalGames' PoolManager: a small replacement with only the members the game calls.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public static class PoolManager
	{
		public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
	}

	public class SpawnPool : MonoBehaviour
	{
		public string poolName;
		private readonly Dictionary<Transform, Transform> prefabOf = new Dictionary<Transform, Transform>();
		private readonly List<Transform> despawned = new List<Transform>();

		void Awake()
		{
			PoolManager.Pools[poolName] = this;
		}

		public Transform Spawn(Transform prefab)
		{
			return Spawn(prefab, prefab.position, prefab.rotation);
		}

		// Reuses a despawned instance of the prefab, or instantiates one under the pool.
		public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
		{
			var instance = despawned.Find(t => t != null && prefabOf[t] == prefab);
			if (instance != null)
			{
				despawned.Remove(instance);
			}
			else
			{
				instance = (Transform)Instantiate(prefab, pos, rot);
				instance.parent = transform;
				prefabOf[instance] = prefab;
			}
			instance.position = pos;
			instance.rotation = rot;
			instance.gameObject.SetActive(true);
			return instance;
		}

		public void Despawn(Transform instance)
		{
			instance.gameObject.SetActive(false);
			if (!despawned.Contains(instance)) despawned.Add(instance);
		}
	}
}
