/*
 * Damages any collider tagged Soldier_Tag that enters this trigger and has an IHealth, using a
 * random roll between the linked boss's atkMin and atkMax and a red blood effect.
 */
using UnityEngine;

public class BossAttack20018 : MonoBehaviour {
    public BossEntity bossEntity;

    void OnTriggerEnter2D(Collider2D collision) {
        if (collision.tag.Equals("Soldier_Tag")) {
            IHealth target = collision.gameObject.GetComponent<IHealth>();
            if (target != null) {
                // Both bounds are ints, so Random.Range leaves out the maximum: with atkMin 10 and
                // atkMax 20 a hit deals 10 to 19.
                target.HitDamage(Random.Range(bossEntity.atkMin, bossEntity.atkMax), EffectType.blood_red);
            }
        }
    }
}
