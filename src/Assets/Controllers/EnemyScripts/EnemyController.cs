/*
 * Moves the enemy along a waypoint path handed in through OnPathFound, one waypoint at a time at a
 * fixed speed, while flipping the Spine skeleton to face its direction of travel and playing the
 * looping run animation. Update reads and advances targetIndex within path, and OnPathFound
 * replaces both together. OnDrawGizmos draws the path and a line to the current waypoint.
 */
using Spine.Unity;
using UnityEngine;

public class EnemyController : MonoBehaviour
{

    public SkeletonAnimation m_Animation;
    public Transform target;
    LayerMask layerMask;

    float moveSpeed = 1.5f;
    float repathRate = 0.2f;
    float lastRepath = -9999;

    Vector3[] path = new Vector3[] { };
    private bool facingMove;
    Vector3 currentWayPoint;
    int targetIndex;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Time.time - lastRepath > repathRate)
        {
            // Pushing lastRepath ahead by up to half the rate spaces the refreshes between 0.2 and
            // 0.3 seconds apart.
            lastRepath = Time.time + Random.value * repathRate * 0.5f;
            if (targetIndex < path.Length)
            {
                currentWayPoint = path[targetIndex];
            }
        }
        if (path == null) return;
        if (targetIndex >= path.Length) return;
        // Exact equality is reachable because MoveTowards returns the target itself once it is
        // within one step.
        if (transform.position == currentWayPoint)
        {
            targetIndex++;
            if (targetIndex >= path.Length)
            {
                return;
            }
            currentWayPoint = path[targetIndex];
        }
        if (currentWayPoint.x < transform.position.x)
        {
            facingMove = true;
            m_Animation.Skeleton.FlipX = facingMove;
        }
        else
        {
            facingMove = false;
            m_Animation.Skeleton.FlipX = facingMove;
        }
        transform.position = Vector3.MoveTowards(transform.position, currentWayPoint, moveSpeed * Time.deltaTime);
        SetAnimation("run", true);
    }

    public void OnPathFound(Vector3[] newPath, bool pathSuccessful)
    {
        if (pathSuccessful)
        {
            // A failed search keeps the old path and index.
            path = newPath;
            targetIndex = 0;
        }
    }
    private void SetAnimation(string strNameAnim, bool loop)
    {
        if (m_Animation.state.ToString() != strNameAnim)
        {
            m_Animation.state.SetAnimation(0, strNameAnim, loop);
        }
    }
    public void OnDrawGizmos()
    {
        if (path != null)
        {
            for (int i = 0; i < path.Length; i++)
            {
                Gizmos.color = Color.black;
                Gizmos.DrawCube(path[i], Vector3.one * 0.25f);

                // Only the waypoint being approached gets a line from the enemy.
                if (i == targetIndex)
                {
                    Gizmos.DrawLine(transform.position, path[i]);
                }
            }
        }
    }
}
