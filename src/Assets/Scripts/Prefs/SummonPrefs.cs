/*
 * Serializable save record of a summon's id, level and cost, filled by its single constructor.
 */
using UnityEngine;

[System.Serializable]
public class SummonPrefs
{
    public string id;
    public int level;
    public int cost;
    
    public SummonPrefs(string id, int level, int cost)
    {
        this.id = id;
        this.level = level;
        this.cost = cost;
    }
}
