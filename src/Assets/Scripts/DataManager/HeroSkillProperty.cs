/// <summary>
/// Plain data holder for one hero skill: two text fields and a set of integer tuning values. Every
/// property has a public getter and setter, and the class has no constructor or logic, so each
/// value stays at its default until something assigns it.
/// </summary>
public class HeroSkillProperty
{
    public string name { get; set; }
    public string desc { get; set; }
    public int damage { get; set; }
    public int time_action { get; set; }
    public int time_stun { get; set; }
    public int percentage_defense { get; set; }
    public int percentage_damage { get; set; }
    public int percentage_speed { get; set; }
    public int percentage_atk_speed { get; set; }
    public int hp_increase { get; set; }
    public int fire_ball { get; set; }
    public int number_arrow { get; set; }
    public int refect_damage { get; set; }
    public int percentage_chance_refect { get; set; }
    public int damage_decrease { get; set; }
    public int effect_slow { get; set; }
    public int summon_phantom { get; set; }
    public int warcraft_hp { get; set; }
    public int warcraft_atk_min { get; set; }
    public int warcraft_atk_max { get; set; }
    public int dragon_atk_min { get; set; }
    public int dragon_atk_max { get; set; }
    public int dragon_hp { get; set; }
}
