/*
 * Spine effect that destroys itself when its looping animation completes its first cycle. While it
 * lives, it calls Wrathup on the IEffect of any Soldier_Tag object entering its 2D trigger;
 * soldiers without IEffect are skipped.
 */
using Spine;
using Spine.Unity;
using UnityEngine;

public class Wrath : MonoBehaviour
{
    public SkeletonAnimation m_skeletonAnimation;

    void Start()
    {
        m_skeletonAnimation.state.SetAnimation(0, "animation", true);

        m_skeletonAnimation.state.Complete += OnAnimationComplete;
    }

    void OnAnimationComplete(Spine.AnimationState state, int trackIndex, int loopCount)
    {
        Destroy(gameObject);
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Soldier_Tag")
        {
            IEffect effect = coll.gameObject.GetComponent<IEffect>();
            if (effect != null)
            {
                effect.Wrathup();
            }
        }
    }
}
