/// <summary>
/// Damage intake, optionally with an EffectType choosing the blood effect.
/// </summary>
public interface IHealth
{
	void HitDamage(float damage);
	void HitDamage(float damage, EffectType effect_type);
}
