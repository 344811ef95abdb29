public class MonsterItem
{
    public MonsterItem(int hp, int attack_min, int attack_max, int defense, float attack_area, float attack_search, float move_speed, float attack_interval, int kill_reward)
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
