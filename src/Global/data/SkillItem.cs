/// <summary>
/// Mutable record of one skill level's stats, all whole numbers assigned by the constructor in
/// parameter order. UIIconSupport reads time_cooldown as a cooldown length in seconds, converted
/// from int to float for its DOTween countdown.
/// </summary>
public class SkillItem
{
    public SkillItem(int level, int cost, int damage, int hp, int defense, int range, int time_step, int time_action, int time_cooldown)
    {
        this.level = level;
        this.cost = cost;
        this.damage = damage;
        this.hp = hp;
        this.defense = defense;
        this.range = range;
        this.time_step = time_step;
        this.time_action = time_action;
        this.time_cooldown = time_cooldown;
    }

    public int level { get; set; }
    public int cost { get; set; }
    public int damage { get; set; }
    public int hp { get; set; }
    public int defense { get; set; }
    public int range { get; set; }
    public int time_step { get; set; }
    public int time_action { get; set; }
    public int time_cooldown { get; set; }
}
