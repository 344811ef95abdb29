/// <summary>Something that takes damage: a unit or the castle.</summary>
public interface IHealth
{
	void HitDamage(float damage);
	void HitDamage(float damage, EffectType effect_type);
}
