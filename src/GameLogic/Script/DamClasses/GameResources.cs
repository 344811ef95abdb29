/*
 * Awake makes this the global Instance and indexes its prefabs by name; a duplicate name
 * overwrites the earlier prefab.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameResources : MonoBehaviour
{
    public static GameResources Instance;
    public GameObject[] m_Prefabs;
    public Dictionary<string, GameObject> m_Resources = new Dictionary<string, GameObject>();

    void Awake()
    {
        Instance = this;
        foreach (GameObject prefab in m_Prefabs)
        {
            m_Resources[prefab.name] = prefab;
        }
    }
}
