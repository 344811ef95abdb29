/// <summary>
/// Status effects an entity can receive; Wrath calls Wrathup on soldiers.
/// </summary>
public interface IEffect
{
	void Stun(float time);
	void Freeze();
	void Poison();
	void Speedup();
	void Thunder();
	void Wrathup();
	void HpRecovery();
	void Mist();
}
