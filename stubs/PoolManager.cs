// Stand-in for PoolManager: pools by name; a pool reuses the despawned copies of a prefab.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace PathologicalGames
{
	public static class PoolManager
	{
		public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
	}

	public class SpawnPool : MonoBehaviour
	{
		readonly Dictionary<Transform, Transform> prefabOf = new Dictionary<Transform, Transform>();

		void Awake() { PoolManager.Pools[gameObject.name] = this; }

		public Transform Spawn(Transform prefab)
		{
			Transform instance = prefabOf.Keys.FirstOrDefault(t => prefabOf[t] == prefab && !t.gameObject.activeSelf) ?? Instantiate(prefab);
			prefabOf[instance] = prefab;
			instance.gameObject.SetActive(true);
			return instance;
		}

		public void Despawn(Transform instance) { instance.gameObject.SetActive(false); }
	}
}
