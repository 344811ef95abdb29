/// <summary>
/// BossItem under another type name: forwards its nine stats to the base constructor unchanged and
/// adds nothing.
/// </summary>
public class MonsterItem : BossItem
{
    public MonsterItem(int hp, int attack_min, int attack_max, int defense, float attack_area, float attack_search, float move_speed, float attack_interval, int kill_reward)
        : base(hp, attack_min, attack_max, defense, attack_area, attack_search, move_speed, attack_interval, kill_reward)
    {
    }
}
