/// <summary>
/// Thirteen hit kinds: none, crit, miss, and ten sound-word labels.
/// </summary>
public enum HitType
{
	none,
	crit,
	miss,
	bzzt,
	kapow,
	kboom,
	oof,
	pow,
	puff,
	shunt,
	sok,
	whaam,
	zap
}
