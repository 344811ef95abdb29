/*
 * Shows the upgrade price and level-dependent description of one summon, and buys its next level
 * with diamonds. SetDetail, called from the summon dialog through SendMessage, stores the slot,
 * looks up the summon id and loads both data tables before UpgradeDetail fills the texts.
 * OnClickUp deducts the cost, asks the parent object to run SummonUpgrade, which raises the saved
 * level, and then redraws. The cap is level 3, where the upgrade button is hidden.
 */
using Spine.Unity;
using System.Collections.Generic;
using UnityEngine;

public class Dialog_Summon_Upgrade : MonoBehaviour
{
    /// <summary>
    /// Parent object captured in Start; it receives the SummonUpgrade message.
    /// </summary>
    GameObject m_Root;

    public GameObject m_BtnUpgrade;
    public tk2dSprite m_Image_Icon;
    public tk2dTextMesh m_Text_Cost;
    public tk2dTextMesh m_Text_Name;
    public tk2dTextMesh m_Text_Desc;

    /// <summary>
    /// Both lists are indexed by level and are read at the current and the next level, with the
    /// next level capped at 3.
    /// </summary>
    List<SummonProperty> m_SummonProperties;
    List<SummonItem> m_SummonDetail;

    int m_Index;
    string m_Summon_Id;

    void Start()
    {
        m_Root = transform.parent.gameObject;
    }

    void UpgradeDetail()
    {
        int levelCur = GameStatic.m_SummonPrefs[m_Index].level;
        int levelNext = levelCur < 3 ? levelCur + 1 : levelCur;

        // Unlike the skill dialog, this name shows the current level.
        m_Text_Name.text = DataSummon.SummonStory[m_Index].name + "\n" + "^C00ff00ff" + "Lv." + levelCur;
        m_Text_Cost.text = m_SummonDetail[levelCur].cost.ToString();

        // Each summon id fills its description format with its own arguments, and gains are next
        // minus current. For 61001 with damage 20 now and 30 next, the arguments are 20, 10 and
        // the current percentage_down_speed. Ids not listed leave the description unchanged.
        switch (m_Summon_Id)
        {
            case "61001":
                int dmg_cur = m_SummonProperties[levelCur].damage;
                int dmg_next_sub = m_SummonProperties[levelNext].damage - dmg_cur;
                int perDown = m_SummonProperties[levelCur].percentage_down_speed;
                m_Text_Desc.text = string.Format(m_SummonProperties[levelCur].desc, dmg_cur, dmg_next_sub, perDown);
                break;
            case "61002":
                int immortal = m_SummonProperties[levelCur].immortal;
                int immortal_next = m_SummonProperties[levelNext].immortal - immortal;
                m_Text_Desc.text = string.Format(m_SummonProperties[levelCur].desc, immortal, immortal_next);
                break;
            case "61003":
                dmg_cur = m_SummonProperties[levelCur].damage;
                int perHit = m_SummonProperties[levelCur].percentage_one_hit;
                m_Text_Desc.text = string.Format(m_SummonProperties[levelCur].desc, dmg_cur, perHit);
                break;
            case "61004":
                dmg_cur = m_SummonProperties[levelCur].damage;
                int timeStun = m_SummonProperties[levelCur].time_stun;
                m_Text_Desc.text = string.Format(m_SummonProperties[levelCur].desc, dmg_cur, timeStun);
                break;
            case "61005":
                dmg_cur = m_SummonProperties[levelCur].damage;
                dmg_next_sub = m_SummonProperties[levelNext].damage - dmg_cur;
                m_Text_Desc.text = string.Format(m_SummonProperties[levelCur].desc, dmg_cur, dmg_next_sub);
                break;
            case "62001":
                dmg_cur = m_SummonProperties[levelCur].damage;
                dmg_next_sub = m_SummonProperties[levelNext].damage - dmg_cur;
                int timeBlock = m_SummonProperties[levelCur].time_block;
                int timeBlock_next = m_SummonProperties[levelNext].time_block - timeBlock;
                m_Text_Desc.text = string.Format(m_SummonProperties[levelCur].desc, timeBlock, timeBlock_next, dmg_cur, dmg_next_sub);
                break;
            case "62002":
                int hypnotize = m_SummonProperties[levelCur].hypnotize;
                int hypnotize_next = m_SummonProperties[levelNext].hypnotize - hypnotize;
                m_Text_Desc.text = string.Format(m_SummonProperties[levelCur].desc, hypnotize, hypnotize_next);
                break;
            case "62003":
                m_Text_Desc.text = string.Format(m_SummonProperties[levelCur].desc, 400);
                break;
            case "62004":
                dmg_cur = m_SummonProperties[levelCur].damage;
                dmg_next_sub = m_SummonProperties[levelNext].damage - dmg_cur;
                m_Text_Desc.text = string.Format(m_SummonProperties[levelCur].desc, dmg_cur, dmg_next_sub);
                break;
            case "62005":
                dmg_cur = m_SummonProperties[levelCur].damage;
                dmg_next_sub = m_SummonProperties[levelNext].damage - dmg_cur;
                m_Text_Desc.text = string.Format(m_SummonProperties[levelCur].desc, dmg_cur, dmg_next_sub);
                break;
        }

        m_Text_Cost.Commit();
        m_Text_Name.Commit();
        m_Text_Desc.Commit();
        // The button is shown only while another level can be bought.
        if (GameStatic.m_SummonPrefs[m_Index].level < 3)
        {
            m_BtnUpgrade.SetActive(true);
        }
        else
        {
            m_BtnUpgrade.SetActive(false);
        }
    }

    public void SetDetail(int index)
    {
        m_Index = index;
        // The id keys both tables and forms the icon sprite name, e.g. "icon_61001".
        m_Summon_Id = GameStatic.m_SummonPrefs[m_Index].id;
        m_SummonDetail = DataConnector.GetSummonById(m_Summon_Id);
        m_SummonProperties = DataConnector.GetSummonPropertyById(m_Summon_Id);

        m_Image_Icon.SetSprite("icon_" + m_Summon_Id);
        UpgradeDetail();
    }

    public void OnClickExit()
    {
        gameObject.SetActive(false);
    }

    public void OnClickUp()
    {
        // Diamonds are checked before the level. At level 3, a player with enough diamonds gets no
        // response, while one short of them still sees the toast.
        if (GameStatic.Diamond >= m_SummonDetail[GameStatic.m_SummonPrefs[m_Index].level].cost)
        {
            if (GameStatic.m_SummonPrefs[m_Index].level < 3)
            {
                // SendMessage runs SummonUpgrade immediately, so UpgradeDetail below already sees
                // the raised level.
                GameStatic.Diamond = GameStatic.Diamond - m_SummonDetail[GameStatic.m_SummonPrefs[m_Index].level].cost;
                m_Root.SendMessage("SummonUpgrade", SendMessageOptions.DontRequireReceiver);
                UpgradeDetail();
            }
        }
        else
        {
            var toastObj = (Instantiate(Resources.Load("ui/Toast")) as GameObject).GetComponent<UIToast>();
            toastObj.gameObject.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 0f);
            if (GameStatic.m_CountryCode.Equals("VN"))
            {
                toastObj.Initialize("Bạn không đủ kim cương để nâng cấp.", 850, 40);
            }
            else
            {
                toastObj.Initialize("Not enough diamond to upgrade.", 850, 40);
            }
        }
    }
}
