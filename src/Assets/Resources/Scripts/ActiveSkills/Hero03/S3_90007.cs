/*
 * Plays state1 once on its Spine skeleton, then switches to a looping state2; this script contains
 * no self-destruction.
 */
using Spine.Unity;
using UnityEngine;

public class S3_90007 : MonoBehaviour
{
    SkeletonAnimation m_Animation;
    void Start()
    {
        m_Animation = GetComponent<SkeletonAnimation>();
        m_Animation.state.SetAnimation(0, "state1", false);
        m_Animation.state.Complete += OnAnimationComplete;
    }

    private void OnAnimationComplete(Spine.AnimationState state, int trackIndex, int loopCount)
    {
        // Completions raised while state2 loops do not match here, so state2 keeps looping.
        if (state.ToString().Equals("state1"))
        {
            m_Animation.state.SetAnimation(0, "state2", true);
        }
    }
}
