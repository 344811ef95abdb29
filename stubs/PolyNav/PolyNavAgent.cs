// Stand-in for PolyNav (2D pathfinding, nodecanvas): a PolyNavAgent walks in a straight line to its
// destination at maxSpeed in the frame loop (no navigation mesh, every point is reachable) and reports
// its arrival through OnDestinationReached, at once when it already stands at the goal.
using System;
using UnityEngine;

namespace PolyNav { class Namespace { } }

public class PolyNavAgent : MonoBehaviour
{
    public float maxSpeed = 3.5f;
    public float stoppingDistance = 0.1f;
    public float avoidRadius;
    public float lookAheadDistance = 1f;

    public event Action OnDestinationReached;
    public event Action OnDestinationInvalid;

    Vector2 goal;
    bool moving;

    /// <summary>As PolyNav: the same goal again changes nothing; a goal where the agent already stands is reached at once.</summary>
    public bool SetDestination(Vector2 destination)
    {
        if (destination == goal) return true;
        goal = destination;
        moving = true;
        if (Vector2.Distance(destination, transform.position) <= stoppingDistance) Arrive();
        return true;
    }

    public void Stop() { moving = false; }

    void Update()
    {
        if (!moving) return;
        Vector3 p = transform.position;
        Vector3 next = Vector3.MoveTowards(new Vector3(p.x, p.y, 0f), goal, maxSpeed * Time.deltaTime);
        transform.position = new Vector3(next.x, next.y, p.z);
        if (Vector2.Distance(next, goal) <= stoppingDistance) Arrive();
    }

    void Arrive()
    {
        moving = false;
        goal = transform.position;
        OnDestinationReached?.Invoke();
    }
}
