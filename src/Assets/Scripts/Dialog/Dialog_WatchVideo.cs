/*
 * Offers to play a video ad. Both buttons scale the table out on unscaled time, fade the mask and
 * then destroy the dialog; accepting also calls AdsVideoController.ShowAds.
 */
using DG.Tweening;
using UnityEngine;

public class Dialog_WatchVideo : MonoBehaviour
{
    public GameObject m_Mask;
    public GameObject m_Table;

    private Vector3 m_StartPosition;

    void OnEnable()
    {
        m_Table.transform.DOScale(Vector3.zero, 0.5f).From().SetUpdate(true).SetEase(Ease.OutBack, 1.5f).OnComplete(() =>
        {
            m_StartPosition = m_Table.transform.localPosition;
        });
    }

    public void OnClickAccept()
    {
        m_Table.transform.DOScale(Vector3.zero, 0.5f).SetEase(Ease.InBack, 1.5f).SetUpdate(true).OnComplete(() =>
        {
            // The fade has no SetUpdate(true), so unlike the scale tween it runs on scaled time.
            m_Mask.GetComponent<tk2dSlicedSprite>().DOFade(0, 0.25f).SetEase(Ease.Linear).OnComplete(() =>
            {
                Destroy(gameObject);
            });
        });
        // The ad is requested immediately, while the closing tweens are still running.
        AdsVideoController.ShowAds();
    }

    public void OnClickCancel()
    {
        m_Table.transform.DOScale(Vector3.zero, 0.5f).SetEase(Ease.InBack, 1.5f).SetUpdate(true).OnComplete(() =>
        {
            m_Mask.GetComponent<tk2dSlicedSprite>().DOFade(0, 0.25f).SetEase(Ease.Linear).OnComplete(() =>
            {
                Destroy(gameObject);
            });
        });
    }
}
