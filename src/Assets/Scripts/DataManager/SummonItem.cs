/// <summary>
/// Three plain data holders for summons: unit stats, a level's effect values, and story text. Each
/// constructor copies every argument into the property of the same name. All properties stay
/// publicly settable after construction.
/// </summary>
public class SummonItem
{
    /// <summary>
    /// Arguments are positional, and most neighbours share a type (six ints, then four floats), so
    /// passing two of them in the wrong order still compiles and only shows up as wrong stats.
    /// </summary>
    public SummonItem(int level, int cost, int hp, int attack_min, int attack_max, int defense, float attack_area, float attack_search, float move_speed, float attack_interval)
    {
        this.level = level;
        this.cost = cost;
        this.hp = hp;
        this.attack_min = attack_min;
        this.attack_max = attack_max;
        this.defense = defense;
        this.attack_area = attack_area;
        this.attack_search = attack_search;
        this.move_speed = move_speed;
        this.attack_interval = attack_interval;
    }

    public int level { get; set; }
    public int cost { get; set; }
    public int hp { get; set; }
    public int attack_min { get; set; }
    public int attack_max { get; set; }
    public int defense { get; set; }
    public float attack_area { get; set; }
    public float attack_search { get; set; }
    public float move_speed { get; set; }
    public float attack_interval { get; set; }
}

/// <summary>
/// Per-level effect values for a summon, keyed by its own level field rather than by any position
/// in a collection.
/// </summary>
public class SummonProperty
{
    public SummonProperty(int level, string desc, int damage, int percentage_down_speed, int immortal, int percentage_one_hit, int time_stun, int time_block, int hypnotize)
    {
        this.level = level;
        this.desc = desc;
        this.damage = damage;
        this.percentage_down_speed = percentage_down_speed;
        this.immortal = immortal;
        this.percentage_one_hit = percentage_one_hit;
        this.time_stun = time_stun;
        this.time_block = time_block;
        this.hypnotize = hypnotize;
    }

    public int level { get; set; }
    public string desc { get; set; }
    public int damage { get; set; }
    public int percentage_down_speed { get; set; }
    public int immortal { get; set; }
    public int percentage_one_hit { get; set; }
    public int time_stun { get; set; }
    public int time_block { get; set; }
    public int hypnotize { get; set; }
}

/// <summary>
/// Text record for a summon. The string id is stored as given, with no check for null or
/// duplicates.
/// </summary>
public class SummonStoryItem
{
    public SummonStoryItem(string id, string name, string story)
    {
        this.id = id;
        this.name = name;
        this.story = story;
    }

    public string id { get; set; }
    public string name { get; set; }
    public string story { get; set; }
}
