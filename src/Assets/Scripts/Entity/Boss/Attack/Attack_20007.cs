/// <summary>
/// While the boss has a target, "atk1" hits it for random damage and "skill1" spawns five "11021"
/// skeletons beside the boss; other states do nothing.
/// </summary>
public class Attack_20007 : UnityEngine.MonoBehaviour, IAttack
{
    public BossEntity bossEntity;

    public void TakeDamage(string state)
    {
        if (bossEntity.target != null)
        {
            switch (state)
            {
                case "atk1":
                    bossEntity.healthTarget.HitDamage(UnityEngine.Random.Range(bossEntity.atkMin, bossEntity.atkMax), EffectType.blood_white);
                    break;
                case "atk2":
                    break;
                case "atk3":
                    break;
                case "skill1":
                    for (int i = 0; i < 5; i++)
                    {
                        // Each spawn lands within 0.2 units of the boss's own position, not the
                        // target's.
                        bossEntity.gameController.SpawnSkeleton("11021", (UnityEngine.Vector2)base.transform.position + UnityEngine.Random.insideUnitCircle * 0.2f);
                    }
                    break;
                case "skill2":
                    break;
                case "skill3":
                    break;
            }
        }
    }

}
