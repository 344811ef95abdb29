/*
 * Plain data records for one level: its number, map_id, default_gold, default_hp, a
 * LevelDifficulty of three floats, and timed groups of monster and soldier ids. Each constructor
 * only copies its arguments into settable properties.
 */
using System.Collections.Generic;

public class Level
{
    /// <summary>
    /// The lists are stored by reference, so later changes the caller makes to group_monsters or
    /// group_soldiers show through this Level.
    /// </summary>
    public Level(int level, string map_id, int default_gold, int default_hp, LevelDifficulty level_difficulty, List<GroupMonsters> group_monsters, List<GroupSoldiers> group_soldiers, string boss_id)
    {
        this.level = level;
        this.map_id = map_id;
        this.default_gold = default_gold;
        this.default_hp = default_hp;
        this.level_difficulty = level_difficulty;
        this.group_monsters = group_monsters;
        this.group_soldiers = group_soldiers;
        this.boss_id = boss_id;
    }

    public int level { get; set; }
    public string map_id { get; set; }
    public int default_gold { get; set; }
    public int default_hp { get; set; }
    public LevelDifficulty level_difficulty { get; set; }
    public List<GroupMonsters> group_monsters { get; set; }
    public List<GroupSoldiers> group_soldiers { get; set; }
    public string boss_id { get; set; }
}

public class LevelDifficulty
{
    public LevelDifficulty(float normal, float medium, float hard)
    {
        this.normal = normal;
        this.medium = medium;
        this.hard = hard;
    }

    public float normal { get; set; }
    public float medium { get; set; }
    public float hard { get; set; }
}

public class GroupMonsters
{
    public GroupMonsters(int time_span, List<string> id_span)
    {
        this.time_span = time_span;
        this.id_span = id_span;
    }

    public int time_span { get; set; }
    public List<string> id_span { get; set; }
}

public class GroupSoldiers
{
    /// <summary>
    /// id_span maps each string key to a list of dictionaries from int to string. Nothing here
    /// checks its shape, and null is stored as given.
    /// </summary>
    public GroupSoldiers(int time_span, Dictionary<string, List<Dictionary<int, string>>> id_span)
    {
        this.time_span = time_span;
        this.id_span = id_span;
    }

    public int time_span { get; set; }
    public Dictionary<string, List<Dictionary<int, string>>> id_span { get; set; }
}
