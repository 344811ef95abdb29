/*
 * Floating healing label: rises 0.4 units in half a second and destroys itself at 0.6 s;
 * SetHpRecovery shows "+value".
 */
using DG.Tweening;
using UnityEngine;

public class TextHpRecovery : MonoBehaviour
{
    [SerializeField]
    private tk2dTextMesh txtValue;

    void Start()
    {
        transform.DOLocalMoveY(transform.localPosition.y + 0.4f, 0.5f).SetEase(Ease.Linear);

        Destroy(gameObject, 0.6f);
    }

    public void SetHpRecovery(int value)
    {
        txtValue.text = "+" + value;
        txtValue.Commit();
    }
}
