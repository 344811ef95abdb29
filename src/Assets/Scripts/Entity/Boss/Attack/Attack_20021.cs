/// <summary>
/// While the boss has a target, an "atk1" state hits it for random damage; the other listed states
/// and any unknown state do nothing.
/// </summary>
public class Attack_20021 : UnityEngine.MonoBehaviour, IAttack
{
    public BossEntity bossEntity;

    public void TakeDamage(string state)
    {

        if (bossEntity.target != null)
        {
            switch (state)
            {
                case "atk1":
                    // Damage is a fresh Random.Range roll between the boss's atkMin and atkMax on
                    // every call.
                    bossEntity.healthTarget.HitDamage(UnityEngine.Random.Range(bossEntity.atkMin, bossEntity.atkMax), EffectType.blood_white);
                    break;
                case "atk2":
                    break;
                case "atk3":
                    break;
                case "skill1":
                    break;
                case "skill2":
                    break;
                case "skill3":
                    break;
            }
        }
    }
}
