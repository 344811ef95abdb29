/*
 * Trigger damage: each Monster_Tag collider that enters with an IHealth takes a fresh random roll
 * between the assigned PlayerEntity's atkMin and atkMax.
 */
using UnityEngine;

public class IC_90007 : MonoBehaviour
{
    public PlayerEntity scrPlayerEntity;
    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag == "Monster_Tag")
        {
            IHealth ihealth = collider.gameObject.GetComponent<IHealth>();
            if (ihealth != null)
            {
                ihealth.HitDamage(Random.Range(scrPlayerEntity.atkMin, scrPlayerEntity.atkMax), EffectType.blood_red);
            }
        }
    }
}
