/*
 * Rides a linear DOTween path to end while looping state1, then resets its rotation and plays
 * state2 once; when state2 completes, it spawns NpcFire through the scene's GameController at its
 * current position and destroys itself.
 */
using DG.Tweening;
using Spine.Unity;
using UnityEngine;

public class S4_90005 : MonoBehaviour
{
    public GameObject NpcFire;
    SkeletonAnimation m_Animation;
    
    public Vector3 end;
    public float m_Atk;

    private GameController scrGameController;
    private Vector3[] path = new Vector3[2];
    void Start()
    {
        // Requires an object tagged GameController that carries a GameController component.
        scrGameController = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        m_Animation = GetComponent<SkeletonAnimation>();
        m_Animation.state.Complete += OnAnimationComplete;
        m_Animation.state.SetAnimation(0, "state1", true);

        path[0] = transform.position;
        path[1] = end;
        transform.DOPath(path, 10, PathType.Linear, PathMode.Sidescroller2D, 10, null).SetEase(Ease.Linear).SetLookAt(0.01f).SetSpeedBased().OnComplete(() => {
            this.transform.rotation = Quaternion.identity;
            m_Animation.state.SetAnimation(0, "state2", false);
        });
    }

    private void OnAnimationComplete(Spine.AnimationState state, int trackIndex, int loopCount)
    {
        // The looping state1 also raises Complete at the end of each loop, so only a state that
        // reads as state2 finishes the effect.
        if (state.ToString() == "state2")
        {
            scrGameController.SpawnClone(NpcFire, transform.position);
            Destroy(this.gameObject);
        }
    }
}
