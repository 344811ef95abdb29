/// <summary>The blood a hit splashes; the names are GameResources keys.</summary>
public enum EffectType
{
	blood_red,
	blood_white
}
