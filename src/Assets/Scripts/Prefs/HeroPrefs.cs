/*
 * Serializable save record for one hero: an id, an unlock value, a level and four skill values,
 * held in public m_ fields that Unity's serializer stores. Each property only reads or writes its
 * matching field, so both give the same value. MapChoose picks the selected hero from
 * GameStatic.m_HeroPrefs and builds the header sprite name from Id plus "_head".
 */
using UnityEngine;

[System.Serializable]
public class HeroPrefs
{
    public string m_id;
    public int m_unlock;
    public int m_level;
    public int m_skill1;
    public int m_skill2;
    public int m_skill3;
    public int m_skill4;

    public HeroPrefs() { }

    public HeroPrefs(string id, int unlock, int level, int skill1, int skill2, int skill3, int skill4)
    {
        Id = id;
        Unlock = unlock;
        Level = level;
        Skill1 = skill1;
        Skill2 = skill2;
        Skill3 = skill3;
        Skill4 = skill4;
    }

    public string Id
    {
        get { return m_id; }
        set { m_id = value; }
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

    public int Skill1
    {
        get { return m_skill1; }
        set { m_skill1 = value; }
    }

    public int Skill2
    {
        get { return m_skill2; }
        set { m_skill2 = value; }
    }

    public int Skill3
    {
        get { return m_skill3; }
        set { m_skill3 = value; }
    }

    public int Skill4
    {
        get { return m_skill4; }
        set { m_skill4 = value; }
    }

    /// <summary>
    /// Puts each field on its own line, each line starting with a space.
    /// </summary>
    public override string ToString()
    {
        return string.Format(" id={0}\n unlock={1}\n level={2}\n skill1={3}\n skill2={4}\n skill3={5}\n skill4={6}",
            Id, Unlock, Level, Skill1, Skill2, Skill3, Skill4);
    }
}
