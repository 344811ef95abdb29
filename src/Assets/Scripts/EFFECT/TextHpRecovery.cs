using DG.Tweening;
using UnityEngine;

// The "+hp" that rises over a unit that recovers health (prefab effect/support/text_hp_recovery).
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
