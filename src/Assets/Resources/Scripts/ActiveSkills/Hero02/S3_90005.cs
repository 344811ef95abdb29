/*
 * Moves from its spawn point to end along a linear DOTween path, damaging each Monster_Tag
 * collider it crosses by m_Atk, and destroys itself on arrival.
 */
using DG.Tweening;
using UnityEngine;

public class S3_90005 : MonoBehaviour
{
    public Vector3 end;
    public float m_Atk;
    private Vector3[] path = new Vector3[2];
    void Start()
    {
        path[0] = transform.position;
        path[1] = end;
        // With SetSpeedBased, the 5 is a speed in units per second rather than a duration in
        // seconds.
        transform.DOPath(path, 5, PathType.Linear, PathMode.Sidescroller2D, 10, null).SetDelay(0.1f).SetLookAt(0.01f).SetEase(Ease.Linear).SetSpeedBased().OnComplete(() => {
            Destroy(this.gameObject);
        });
    }
    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Monster_Tag")
        {
            IHealth ihealth = coll.gameObject.GetComponent<IHealth>();
            if (ihealth != null)
            {
                ihealth.HitDamage(this.m_Atk, EffectType.blood_red);
            }
        }
    }
}
