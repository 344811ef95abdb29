/*
 * Serializable save record for one map stage; StageFlag reads unlock, requirementStar and level
 * (stars earned, 0 to 3), and MapChoose sums level over all stages into the star total.
 */
using UnityEngine;

[System.Serializable]
public class StagePrefs
{
    public int index;
    public int unlock;
    public int level;
    public int requirementStar;

    public StagePrefs()
    {
    }

    public StagePrefs(int _index, int _unlock, int _level, int _requirementStar)
    {
        index = _index;
        unlock = _unlock;
        level = _level;
        requirementStar = _requirementStar;
    }

    public override string ToString()
    {
        return string.Format("\"Index\":{0}, \"Unlock\":{1}, \"Level\":{2}",
            index, unlock, level);
    }
}
