/*
 * Serializable save record of a skill's unlock value and level; the properties only read and write
 * the public m_ fields, which are what the serializer stores.
 */
using UnityEngine;

[System.Serializable]
public class SkillPrefs
{
    public int m_unlock;
    public int m_level;

    public SkillPrefs() { }

    public SkillPrefs(int unlock, int level)
    {
        Unlock = unlock;
        Level = level;
    }

    public int Unlock
    {
        get { return m_unlock; }
        set { m_unlock = value; }
    }

    public int Level
    {
        get { return m_level; }
        set { m_level = value; }
    }

    public override string ToString()
    {
        return string.Format("Unlock={0}\n Level={1}",
            Unlock, Level);
    }
}
