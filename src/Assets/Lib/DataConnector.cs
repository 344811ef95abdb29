/*
 * Holds stat containers for bosses, enemies and heroes, and a static helper that fetches hero and
 * summon data by id and parses level JSON. The four lookup methods return the entries of the
 * DataHero and DataSummon dictionaries directly. GetLevelById uses SimpleJSON to build a Level
 * from a JSON string, turning the monster and soldier wave arrays into nested lists and
 * dictionaries.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

/// <summary>
/// Boss combat stats plus the reward for killing it, all set in one constructor call.
/// </summary>
public class BossItem
{
    public BossItem(int hp, int attack_min, int attack_max, int defense, float attack_area, float attack_search, float move_speed, float attack_interval, int kill_reward)
    {
        this.hp = hp;
        this.attack_min = attack_min;
        this.attack_max = attack_max;
        this.defense = defense;
        this.attack_area = attack_area;
        this.attack_search = attack_search;
        this.move_speed = move_speed;
        this.attack_interval = attack_interval;
        this.kill_reward = kill_reward;
    }

    public int hp { get; set; }
    public int attack_min { get; set; }
    public int attack_max { get; set; }
    public int defense { get; set; }
    public float attack_area { get; set; }
    public float attack_search { get; set; }
    public float move_speed { get; set; }
    public float attack_interval { get; set; }
    public int kill_reward { get; set; }
}

public class DataConnector
{
    public static List<HeroItem> GetHeroById(string id)
    {
        return DataHero.HeroDictionary[id];
    }

    public static List<HeroSkillProperty[]> GetHeroSkillPropertyById(string id)
    {
        return DataHero.HeroSkillPropertyDictionary[id];
    }

    public static List<SummonItem> GetSummonById(string id)
    {
        return DataSummon.SummonDictionary[id];
    }

    public static List<SummonProperty> GetSummonPropertyById(string id)
    {
        return DataSummon.SummonProperties[id];
    }

    /// <summary>
    /// strAssets is parsed as JSON text that describes a single level.
    /// </summary>
    public static Level GetLevelById(string strAssets)
    {
        var _jsonLevel = JSON.Parse(strAssets);
        int level = _jsonLevel["level"].AsInt;
        string map_id = _jsonLevel["map_id"].Value;
        int default_gold = _jsonLevel["default_gold"].AsInt;
        int default_hp = _jsonLevel["default_hp"].AsInt;
        string boss_id = _jsonLevel["boss_id"].Value;

        // The three difficulty factors come from a nested level_difficulty object.
        LevelDifficulty level_difficulty = new LevelDifficulty(
            _jsonLevel["level_difficulty"]["normal"].AsFloat,
            _jsonLevel["level_difficulty"]["medium"].AsFloat,
            _jsonLevel["level_difficulty"]["hard"].AsFloat
            );

        List<GroupMonsters> group_monsters = new List<GroupMonsters>();
        // Each group_monsters entry gives a time_span and an id_span array of monster ids, kept in
        // order.
        for (int i = 0; i < _jsonLevel["group_monsters"].AsArray.Count; i++)
        {
            int _timeSpan = _jsonLevel["group_monsters"][i]["time_span"].AsInt;
            List<string> _idMonsterSpan = new List<string>();
            for (int j = 0; j < _jsonLevel["group_monsters"][i]["id_span"].AsArray.Count; j++)
            {
                _idMonsterSpan.Add(_jsonLevel["group_monsters"][i]["id_span"][j].Value);
            }
            group_monsters.Add(new GroupMonsters(_timeSpan, _idMonsterSpan));
        }

        List<GroupSoldiers> group_soldiers = new List<GroupSoldiers>();
        for (int i = 0; i < _jsonLevel["group_soldiers"].AsArray.Count; i++)
        {
            int _timeSpan = _jsonLevel["group_soldiers"][i]["time_span"].AsInt;
            // Maps each soldier key to a list of rows; each row is a dictionary from position
            // 0..n-1 to an id.
            Dictionary<string, List<Dictionary<int, string>>> _idSoldierSpan = new Dictionary<string, List<Dictionary<int, string>>>();
            for (int j = 0; j < _jsonLevel["group_soldiers"][i]["id_span"].AsArray.Count; j++)
            {
                // Each id_span element is a JSON object whose keys are read in turn.
                IEnumerable<string> _idSoldiers = _jsonLevel["group_soldiers"][i]["id_span"][j].Keys;
                foreach (string key in _idSoldiers)
                {
                    List<Dictionary<int, string>> _list = new List<Dictionary<int, string>>();
                    JSONNode node = _jsonLevel["group_soldiers"][i]["id_span"][j][key];
                    for (int k = 0; k < node.Count; k++)
                    {
                        Dictionary<int, string> dic = new Dictionary<int, string>();
                        JSONNode arrayNode = _jsonLevel["group_soldiers"][i]["id_span"][j][key][k];
                        for (int l = 0; l < arrayNode.Count; l++)
                        {
                            // Example: {"a":[["x","y"]]} yields key "a" mapped to one row {0:"x",
                            // 1:"y"}.
                            dic.Add(l, arrayNode[l].Value);
                        }
                        _list.Add(dic);
                    }
                    // Dictionary.Add throws if the same key appears in two id_span objects of one
                    // group.
                    _idSoldierSpan.Add(key, _list);
                }
            }
            group_soldiers.Add(new GroupSoldiers(_timeSpan, _idSoldierSpan));
        }

        return new Level(level, map_id, default_gold, default_hp, level_difficulty, group_monsters, group_soldiers, boss_id);
    }
}

/// <summary>
/// Enemy stats, all whole numbers, including range, speed and interval; each underscored parameter
/// sets the property of the same name.
/// </summary>
public class EnemyItem
{
    public EnemyItem(int _hp, int _atk, int _def, int _atkRange, int _reachRange, int _moveSpeed, int _atkInterval, int _awardGold)
    {
        hp = _hp;
        atk = _atk;
        def = _def;
        atkRange = _atkRange;
        reachRange = _reachRange;
        moveSpeed = _moveSpeed;
        atkInterval = _atkInterval;
        awardGold = _awardGold;
    }
    public int hp { get; set; }
    public int atk { get; set; }
    public int def { get; set; }
    public int atkRange { get; set; }
    public int reachRange { get; set; }
    public int moveSpeed { get; set; }
    public int atkInterval { get; set; }
    public int awardGold { get; set; }
}

/// <summary>
/// One level's stats for a hero; GetHeroById returns a list of these. attack_speed and
/// attack_interval are stored separately.
/// </summary>
public class HeroItem
{
    public HeroItem(int level, int cost, int hp, int attack_min, int attack_max, int defense, float attack_speed, float move_speed, float attack_interval, float attack_area)
    {
        this.level = level;
        this.cost = cost;
        this.hp = hp;
        this.attack_min = attack_min;
        this.attack_max = attack_max;
        this.defense = defense;
        this.attack_speed = attack_speed;
        this.move_speed = move_speed;
        this.attack_interval = attack_interval;
        this.attack_area = attack_area;
    }

    public int level { get; set; }
    public int cost { get; set; }
    public int hp { get; set; }
    public int attack_min { get; set; }
    public int attack_max { get; set; }
    public int defense { get; set; }
    public float attack_speed { get; set; }
    public float move_speed { get; set; }
    public float attack_interval { get; set; }
    public float attack_area { get; set; }
}
