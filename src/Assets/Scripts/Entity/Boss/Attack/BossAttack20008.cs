/// <summary>
/// Damages each "Soldier_Tag" collider once per entry into this trigger, rolling between the boss's
/// atkMin and atkMax; objects lacking IHealth are skipped.
/// </summary>
public class BossAttack20008 : UnityEngine.MonoBehaviour
{
    public BossEntity bossEntity;

    private void OnTriggerEnter2D(UnityEngine.Collider2D collision)
    {
        if (collision.tag.Equals("Soldier_Tag"))
        {
            IHealth health = collision.gameObject.GetComponent<IHealth>();
            if (health != null)
            {
                health.HitDamage(UnityEngine.Random.Range(bossEntity.atkMin, bossEntity.atkMax), EffectType.blood_red);
            }
        }
    }
}
