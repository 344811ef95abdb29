/// <summary>A unit's attack script (Attack_&lt;id&gt;): deals the hit of the animation named by state ("atk1", "skill1"...).</summary>
public interface IAttack
{
	void TakeDamage(string state);
}
