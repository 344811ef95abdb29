/*
 * Skill effect that deals a flat 100 damage, with a red blood effect, to each Monster_Tag collider
 * that enters its trigger and has an IHealth, and destroys itself when its Spine animation
 * completes.
 */
using Spine.Unity;
using UnityEngine;

public class S1_90003 : MonoBehaviour
{
    SkeletonAnimation m_Animation;
    void Start()
    {
        m_Animation = GetComponent<SkeletonAnimation>();
        // Without a SkeletonAnimation the Complete handler is never attached, so the effect never
        // removes itself.
        if (m_Animation != null) m_Animation.state.Complete += OnAnimationComplete;
    }
    private void OnAnimationComplete(Spine.AnimationState state, int trackIndex, int loopCount)
    {
        Destroy(gameObject);
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag.Equals("Monster_Tag"))
        {
            IHealth ihealth = collision.gameObject.GetComponent<IHealth>();
            if (ihealth != null)
            {
                ihealth.HitDamage(100, EffectType.blood_red);
            }
        }
    }
}
