/*
 * Global spawner that instantiates prefabs either at a world position with identity rotation or as
 * a child at a local position. Overloads taking lifeTime schedule Destroy after that many seconds.
 */
using UnityEngine;

public class GameSpawner : MonoBehaviour
{
    public static GameSpawner Instance;

    void Awake()
    {
        Instance = this;
    }

    public GameObject Create(GameObject prefab, Vector3 worldPos)
    {
        return Instantiate(prefab, worldPos, Quaternion.identity);
    }

    public GameObject Create(GameObject prefab, Vector3 worldPos, float lifeTime)
    {
        GameObject obj = Create(prefab, worldPos);
        Destroy(obj, lifeTime);
        return obj;
    }

    public GameObject Create(GameObject prefab, Vector3 localPos, Transform parent)
    {
        // Instantiate with a parent keeps the prefab's local rotation and scale under that parent;
        // only the local position is overwritten.
        GameObject obj = Instantiate(prefab, parent);
        obj.transform.localPosition = localPos;
        return obj;
    }

    public GameObject Create(GameObject prefab, Vector3 localPos, Transform parent, float lifeTime)
    {
        GameObject obj = Create(prefab, localPos, parent);
        Destroy(obj, lifeTime);
        return obj;
    }
}
