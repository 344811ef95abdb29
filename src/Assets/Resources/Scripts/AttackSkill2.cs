/*
 * Hero-specific skill animation selected by m_TypeOfHero: only 90002 acts, playing state1 once and
 * then looping state2 with the MeshRenderer's sorting order set to 9; other values leave the
 * animation alone, and nothing here deals damage or destroys the object.
 */
using Spine.Unity;
using UnityEngine;

public class AttackSkill2 : MonoBehaviour
{
    public int m_TypeOfHero;
    SkeletonAnimation m_Animation;
    void Start()
    {
        m_Animation = GetComponent<SkeletonAnimation>();
        switch (m_TypeOfHero)
        {
            case 90001:
                break;
            case 90002:
                // The 90002 case must start state1 here, because OnAnimationComplete only reacts
                // to a finished state1.
                m_Animation.state.SetAnimation(0, "state1", false);
                break;
            case 90003:
                break;
            default:
                break;
        }
        m_Animation.state.Event += OnAnimationEvent;
        m_Animation.state.Complete += OnAnimationComplete;
    }

    void OnDisable()
    {
        m_Animation.state.Event -= OnAnimationEvent;
        m_Animation.state.Complete -= OnAnimationComplete;
    }

    private void OnAnimationEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {

    }

    private void OnAnimationComplete(Spine.AnimationState state, int trackIndex, int loopCount)
    {
        switch (m_TypeOfHero)
        {
            case 90001:

                break;
            case 90002:
                if (state.ToString() == "state1")
                {
                    m_Animation.state.SetAnimation(0, "state2", true);
                    // Sorting order 9 sets how the looping state2 layers against other renderers.
                    gameObject.GetComponent<MeshRenderer>().sortingOrder = 9;
                }
                break;
            case 90003:
                break;
            default:
                break;
        }
    }
}
