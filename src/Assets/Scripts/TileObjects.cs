/*
 * Holds the spawn points; each getter returns a random point, and an empty array makes it throw an
 * out-of-range error.
 */
using UnityEngine;

public class TileObjects : MonoBehaviour
{
    public Transform[] campAPoint;
    public Transform[] campBPoint;
    public Transform bossPoint;
    public Transform GetPointAByRandom()
    {
        return campAPoint[Random.Range(0, campAPoint.Length)];
    }

    public Transform GetPointBByRandom()
    {
        return campBPoint[Random.Range(0, campBPoint.Length)];
    }
}
