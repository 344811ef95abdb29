/*
 * Shows the tutorial panel and pauses the game while it is open. OnEnable scales the panel in,
 * sets Time.timeScale to 0 once that tween ends, and fills the texts in Vietnamese when the
 * country code is VN and in English otherwise. OnClickClose plays a click sound, scales the panel
 * out and fades the mask. It then hides the object, restores the scale and mask colour, and sets
 * Time.timeScale back to 1.
 */
using DG.Tweening;
using UnityEngine;

public class Dialog_Tutorial : MonoBehaviour
{
    public GameObject m_Dialog;
    public GameObject m_Mask;
    public tk2dTextMesh m_TxtTutorial;
    public tk2dTextMesh m_TxtTutorial_Shadow;
    public tk2dTextMesh m_TxtTower;
    public tk2dTextMesh m_TxtBoss;
    public tk2dTextMesh m_TxtSoldier;

    private void OnEnable()
    {
        // The opening tween runs on scaled time, so the pause begins only after it finishes.
        m_Dialog.transform.DOScale(Vector3.zero, 0.5f).From().SetEase(Ease.OutBack, 1.5f).OnComplete(() =>
        {
            Time.timeScale = 0;
        });
        if (GameStatic.m_CountryCode.Equals("VN"))
        {
            m_TxtTutorial.text = "Mục tiêu của bạn là bảo vệ thành trì và tiêu diệt tướng địch. Bạn cần phải nâng cấp thành trì ngăn chặn kẻ địch và có thêm nhiều tướng chiến đấu.";
            // The shadow mesh carries the same text as the main one.
            m_TxtTutorial_Shadow.text = "Mục tiêu của bạn là bảo vệ thành trì và tiêu diệt tướng địch. Bạn cần phải nâng cấp thành trì ngăn chặn kẻ địch và có thêm nhiều tướng chiến đấu.";
            m_TxtTower.text = "Thành trì";
            m_TxtBoss.text = "Ông trùm";
            m_TxtSoldier.text = "Lính đánh thuê";
            m_TxtTutorial.Commit();
            m_TxtTutorial_Shadow.Commit();
            m_TxtTower.Commit();
            m_TxtBoss.Commit();
            m_TxtSoldier.Commit();
        }
        else
        {
            m_TxtTutorial.text = "Your missions is: Kill the boss of the enemy and defend your castle! Upgrade your castle will upgrade the equipments of your army and can summon more epic soldiers.";
            m_TxtTutorial_Shadow.text = "Your missions is: Kill the boss of the enemy and defend your castle! Upgrade your castle will upgrade the equipments of your army and can summon more epic soldiers.";
            m_TxtTower.text = "Your Castle";
            m_TxtBoss.text = "The Boss";
            m_TxtSoldier.text = "The Soldiers";
            m_TxtTutorial.Commit();
            m_TxtTutorial_Shadow.Commit();
            m_TxtTower.Commit();
            m_TxtBoss.Commit();
            m_TxtSoldier.Commit();
        }
    }

    public void OnClickClose()
    {
        AudioManager.instance.PlaySound2D("Button");
        // Time.timeScale is 0 here, so these tweens advance only because SetUpdate(true) makes
        // them use unscaled time.
        m_Dialog.transform.DOScale(Vector3.zero, 0.5f).SetEase(Ease.InBack, 1.5f).SetUpdate(true).OnComplete(() =>
        {
            m_Mask.GetComponent<tk2dSlicedSprite>().DOFade(0, 0.25f).SetEase(Ease.Linear).SetUpdate(true).OnComplete(() =>
            {
                gameObject.SetActive(false);
                m_Dialog.transform.localScale = Vector3.one;
                // Restores the scale and the mask colour at 0.6 alpha, so the next opening starts
                // from the same state.
                m_Mask.GetComponent<tk2dSlicedSprite>().color = new Color(0, 0, 0, 0.6f);
                Time.timeScale = 1;
            });
        });
    }
}
