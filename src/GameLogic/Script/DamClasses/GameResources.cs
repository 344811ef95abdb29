using System.Collections.Generic;
using UnityEngine;

// The battle's shared effect prefabs (blood, hit words, rewards...), keyed by prefab name.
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
