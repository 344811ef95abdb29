/*
 * Skill hitbox that deals damage to each Monster_Tag collider entering its trigger and destroys
 * itself when its Spine animation completes, unsubscribing on disable.
 */
using Spine.Unity;
using UnityEngine;

public class S1_90007 : MonoBehaviour
{
    SkeletonAnimation m_Animation;
    public float damage;
    void Start()
    {
        m_Animation = GetComponent<SkeletonAnimation>();
        if (m_Animation != null) m_Animation.state.Complete += OnAnimationComplete;
    }

    void OnDisable()
    {
        // Removes the Complete handler so the animation state no longer calls into this component
        // once it is disabled or destroyed.
        if (m_Animation != null) m_Animation.state.Complete -= OnAnimationComplete;
    }

    private void OnAnimationComplete(Spine.AnimationState state, int trackIndex, int loopCount)
    {
        Destroy(gameObject);
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag.Equals("Monster_Tag"))
        {
            IHealth ihealth = collider.gameObject.GetComponent<IHealth>();
            if (ihealth != null)
            {
                ihealth.HitDamage(damage, EffectType.blood_red);
            }
        }
    }
}
