// Stand-in for PoolManager (PathologicalGames): named SpawnPools that spawn clones of a prefab under the
// pool's object, reuse the clones they have despawned, and despawn (deactivate) them, at once or later.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public class SpawnPoolsDict : Dictionary<string, SpawnPool> { }

    public static class PoolManager
    {
        public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
    }

    public class SpawnPool : MonoBehaviour
    {
        public string poolName = "";
        readonly List<KeyValuePair<GameObject, Transform>> spawned = new List<KeyValuePair<GameObject, Transform>>();
        readonly List<KeyValuePair<GameObject, Transform>> despawned = new List<KeyValuePair<GameObject, Transform>>();

        void Awake()
        {
            if (poolName == "") poolName = name;
            PoolManager.Pools[poolName] = this;
        }

        void OnDestroy()
        {
            if (PoolManager.Pools.TryGetValue(poolName, out SpawnPool p) && ReferenceEquals(p, this)) PoolManager.Pools.Remove(poolName);
        }

        public Transform Spawn(GameObject prefab)
        {
            int i = despawned.FindIndex(e => e.Key == prefab && e.Value != null);
            Transform t;
            if (i >= 0)
            {
                KeyValuePair<GameObject, Transform> entry = despawned[i];
                despawned.RemoveAt(i);
                spawned.Add(entry);
                t = entry.Value;
                t.gameObject.SetActive(true);
            }
            else
            {
                t = Instantiate(prefab, transform).transform;
                spawned.Add(new KeyValuePair<GameObject, Transform>(prefab, t));
            }
            return t;
        }

        /// <summary>
        /// Private in this stub, so callers can only despawn through the delayed overload; in
        /// PoolManager, Despawn(Transform) is public and despawns at once.
        /// </summary>
        void Despawn(Transform instance)
        {
            int i = spawned.FindIndex(e => e.Value == instance);
            if (i < 0) return;
            KeyValuePair<GameObject, Transform> entry = spawned[i];
            spawned.RemoveAt(i);
            despawned.Add(entry);
            instance.gameObject.SetActive(false);
        }

        public void Despawn(Transform instance, float seconds) { StartCoroutine(DespawnLater(instance, seconds)); }

        IEnumerator DespawnLater(Transform instance, float seconds)
        {
            yield return new WaitForSeconds(seconds);
            Despawn(instance);
        }
    }
}
