/*
 * Serializable save record holding one mission's complete value as an int.
 */
using UnityEngine;

[System.Serializable]
public class MissionPrefs
{
    public int complete;

    public MissionPrefs() { }

    public MissionPrefs(int complete)
    {
        this.complete = complete;
    }

    public override string ToString()
    {
        return string.Format("Complete={0}", complete);
    }
}
