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
