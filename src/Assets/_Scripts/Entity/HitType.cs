/// <summary>The comic word a hit pops up; the names are GameResources keys.</summary>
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
