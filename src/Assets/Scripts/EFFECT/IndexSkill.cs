/*
 * Holds a skill index on a GameObject; Start and Update are empty.
 */
using UnityEngine;

public class IndexSkill : MonoBehaviour
{
    public int indexSkill;

    void Start()
    {

    }

    void Update()
    {

    }

}
