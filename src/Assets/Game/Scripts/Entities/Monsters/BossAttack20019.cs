using UnityEngine;

/// <summary>
/// Unlike the other BossAttack scripts, this one has no trigger handler and deals no damage.
/// </summary>
public class BossAttack20019 : MonoBehaviour {
    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }
}
