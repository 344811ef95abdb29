/*
 * Pooled blood splash that plays its Spine animation once on each spawn and returns itself to the
 * "PoolManager" pool after 0.3 seconds.
 */
using PathologicalGames;
using Spine.Unity;
using UnityEngine;

public class BloodEffect : MonoBehaviour
{
    public SkeletonAnimation SkeletonAnim;
    SpawnPool spawnPool;

    void Awake()
    {
        spawnPool = PoolManager.Pools["PoolManager"];
    }

    private void OnEnable()
    {
        SkeletonAnim.state.SetAnimation(0, "animation", false);

        spawnPool.Despawn(transform, 0.3f);
    }
}
