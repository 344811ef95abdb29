/*
 * Serializable chest tier: MapChoose opens it once the star total reaches star and pays award as
 * diamonds.
 */
using UnityEngine;

[System.Serializable]
public class TreasurePrefs
{
    public int star;
    public int award;

    public TreasurePrefs() { }

    public TreasurePrefs(int star, int award)
    {
        this.star = star;
        this.award = award;
    }

    public override string ToString()
    {
        return string.Format("Star={0}\n Award={1}", star, award);
    }
}
