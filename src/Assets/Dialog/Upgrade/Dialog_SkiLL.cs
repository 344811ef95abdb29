/*
 * Skill picker showing a ring of skills with a ticker on each picked one; a skill counts as picked
 * when its Unlock value in GameStatic.m_SkillPrefs is 1. Clicking a skill toggles it, and picking
 * a third clears one of the others so that at most two stay picked. The counter text is refreshed
 * after every change. A separate button opens the upgrade dialog for a skill.
 */
using UnityEngine;
using DG.Tweening;

public class Dialog_SkiLL : MonoBehaviour
{
    public GameObject m_Dialog;
    public GameObject m_Mask;

    public GameObject m_DialogUpgrade;

    // Text skill was picked
    public tk2dTextMesh m_TxtSkillPicked;

    // Array ticker on the ring
    public GameObject[] m_Tickers;
    // Index of skill was choosen
    private int m_Index;

    void OnEnable()
    {
        SetTextSkillPicked();

        // m_Tickers is indexed in step with m_SkillPrefs, so it needs at least as many entries.
        for (int i = 0; i < GameStatic.m_SkillPrefs.Length; i++)
	    {
            if (GameStatic.m_SkillPrefs[i].Unlock == 0)
            {
                m_Tickers[i].SetActive(false);
            }
            else
            {
                m_Tickers[i].SetActive(true);
            }
	    }

		m_Dialog.transform.DOScale(Vector3.zero, 0.5f).From().SetEase(Ease.OutBack, 1.5f);
	}

    // Exit Dialog
	public void OnClickExit()
	{
		AudioManager.instance.PlaySound2D("Button");
		m_Dialog.transform.DOScale(Vector3.zero, 0.5f).SetEase(Ease.InBack, 1.5f).OnComplete(delegate
		{
			m_Mask.GetComponent<tk2dSlicedSprite>().DOFade(0f, 0.25f).SetEase(Ease.Linear).OnComplete(delegate
			{
				gameObject.SetActive(false);
				m_Dialog.transform.localScale = Vector3.one;
				m_Mask.GetComponent<tk2dSlicedSprite>().color = new Color(0f, 0f, 0f, 0.6f);
			});
		});
	}

    // Click view Skill Info
    public void OnClickUpgrade(tk2dUIItem uiitem)
    {
        m_DialogUpgrade.SetActive(true);
        // The upgrade dialog is activated first, then receives the skill index through SetDetail;
        // DontRequireReceiver avoids an error if nothing there handles the message.
        m_DialogUpgrade.SendMessage("SetDetail", uiitem.GetComponent<IndexSkill>().indexSkill, SendMessageOptions.DontRequireReceiver);
    }

    // Click select Skill 
    public void OnClickSelectSkill(tk2dUIItem uiitem)
    {
        // Get array number skill was click
        int skill = uiitem.GetComponent<IndexSkill>().indexSkill;

        if(GameStatic.m_SkillPrefs[skill].Unlock == 0)
        {
            // Unlocked
            GameStatic.m_SkillPrefs[skill].Unlock = 1;
            m_Tickers[skill].SetActive(true);

            // Check number skill was picked to disable skill one
            if(CheckPickedSkillMaximum())
            {
                // After a third pick, the other picked skill with the lowest index is cleared. For
                // example, with 0 and 2 picked, clicking 4 gives a count of 3, the loop stops at
                // 0, and 2 and 4 remain.
                for (int i = 0; i < GameStatic.m_SkillPrefs.Length; i++)
                {
                    if(i != skill && GameStatic.m_SkillPrefs[i].Unlock == 1)
                    {
                        GameStatic.m_SkillPrefs[i].Unlock = 0;
                        m_Tickers[i].SetActive(false);
                        break;
                    }
                }
            }
        }
        else
        {
            // Locked
            GameStatic.m_SkillPrefs[skill].Unlock = 0;
            m_Tickers[skill].SetActive(false);
        }

        SetTextSkillPicked();
    }

    // Check number skills was picked
    private bool CheckPickedSkillMaximum()
    {
        int numberUnlocked = 0;

        for (int i = 0; i < GameStatic.m_SkillPrefs.Length; i++)
        {
            if(GameStatic.m_SkillPrefs[i].Unlock == 1)
            {
                numberUnlocked++;
            }
        }

        // 2 Max
        if(numberUnlocked > 2)
        {
            // Returns true only when more than two skills are picked; exactly two is allowed.
            return true;
        }
        else
        {
            return false;
        }
    }

    // Set text skill was picked
    private void SetTextSkillPicked()
    {
        int numberUnlocked = 0;

        for (int i = 0; i < GameStatic.m_SkillPrefs.Length; i++)
        {
            if (GameStatic.m_SkillPrefs[i].Unlock == 1)
            {
                numberUnlocked++;
            }
        }

        // Only the VN and EN country codes set the text; any other code keeps the previous text,
        // which Commit still rebuilds. For example, with one skill picked under EN, the label
        // reads "Skills Selected: 1/2".
        if(GameStatic.m_CountryCode.Equals("VN"))
        {
            m_TxtSkillPicked.text = "Lựa chọn kỹ năng: " + numberUnlocked + "/2";
        }
        else if (GameStatic.m_CountryCode.Equals("EN"))
        {
            m_TxtSkillPicked.text = "Skills Selected: " + numberUnlocked + "/2";
        }
        

        m_TxtSkillPicked.Commit();
    }
}
