/// <summary>
/// Blood effect kinds passed with damage to IHealth.HitDamage.
/// </summary>
public enum EffectType
{
	blood_red,
	blood_white
}
