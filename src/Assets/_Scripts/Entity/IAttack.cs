/// <summary>
/// Implemented by anything that takes damage described by a state string.
/// </summary>
public interface IAttack
{
	void TakeDamage(string state);
}
