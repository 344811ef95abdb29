/*
 * Displays one skill's stats for its current and next level, and spends diamonds to raise that
 * level. Awake caches the skill tables from DataSkill. SetDetail must run before OnClickUpgrade,
 * because it stores the index that the upgrade reads. An upgrade checks the level cap of 5,
 * compares diamonds with the cost stored at the current level, deducts it, raises the level in
 * GameStatic.m_SkillPrefs, redraws through SetDetail and raises OnUpgradeSkillSuccess. A failed
 * upgrade shows a toast in Vietnamese when the country code is VN and in English otherwise.
 */
using System.Collections.Generic;
using UnityEngine;

public class Dialog_Skill_Upgrade : MonoBehaviour
{
    public tk2dSprite m_SpriteIcon;
    public tk2dTextMesh m_TxtCoolDown;
    public tk2dTextMesh m_TxtName;
    public tk2dTextMesh m_TxtDesc;
    public tk2dTextMesh m_TextCost;

    /// <summary>
    /// Keyed by skill index, and each list is indexed by level. SetDetail reads positions Level and
    /// Level + 1, with the next level capped at 5, so a skill at level 5 reads position 5.
    /// </summary>
    Dictionary<int, List<SkillItem>> m_SkillProperties;
    Dictionary<int, SkillDetail> m_SkillDetail;

    /// <summary>
    /// Set by SetDetail, so OnClickUpgrade acts on the skill shown last.
    /// </summary>
    private int m_Index;

    void Awake()
    {
        m_SkillProperties = DataSkill.SkillDictionary;
        m_SkillDetail = DataSkill.SkillDetail;
    }

    public void OnClickExit()
    {
        gameObject.SetActive(false);
    }

    public void OnClickUpgrade()
    {
        if (GameStatic.m_SkillPrefs[m_Index].Level < 5)
        {
            // The price of a step is the cost in the entry for the current level. A skill at level
            // 2 is charged list[2].cost and then moves to level 3.
            if (GameStatic.Diamond >= m_SkillProperties[m_Index][GameStatic.m_SkillPrefs[m_Index].Level].cost)
            {
                GameStatic.Diamond = GameStatic.Diamond - m_SkillProperties[m_Index][GameStatic.m_SkillPrefs[m_Index].Level].cost;
                GameStatic.m_SkillPrefs[m_Index].Level++;
                // Redrawing happens before the event is raised, so the shown stats, name and cost
                // already reflect the new level.
                SetDetail(m_Index);
                GameEventManager.TriggerEvent("OnUpgradeSkillSuccess", null);
            }
            else
            {
                // Each toast is a fresh instance loaded from Resources, placed at the main
                // camera's x and y with z 0.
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
        else
        {
            var toastObj = (Instantiate(Resources.Load("ui/Toast")) as GameObject).GetComponent<UIToast>();
            toastObj.gameObject.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 0f);
            if (GameStatic.m_CountryCode.Equals("VN"))
            {
                toastObj.Initialize("Đã đạt cấp độ cao nhất.", 850, 40);
            }
            else
            {
                toastObj.Initialize("Level is maximum.", 850, 40);
            }
        }
    }

    public void SetDetail(int index)
    {
        m_Index = index;
        int levelCurent = GameStatic.m_SkillPrefs[index].Level;
        // At level 5 the next level equals the current one, so every gain shown below is +0.
        int levelNext = GameStatic.m_SkillPrefs[index].Level < 5 ? GameStatic.m_SkillPrefs[index].Level + 1 : GameStatic.m_SkillPrefs[index].Level;

        string icon = m_SkillDetail[index].icon;
        string name = m_SkillDetail[index].name;
        string desc = m_SkillDetail[index].desc;

        int dmg_cur = m_SkillProperties[index][levelCurent].damage;
        int dmg_next = m_SkillProperties[index][levelNext].damage;
        int hp_cur = m_SkillProperties[index][levelCurent].hp;
        int hp_next = m_SkillProperties[index][levelNext].hp;
        int defense_cur = m_SkillProperties[index][levelCurent].defense;
        int defense_next = m_SkillProperties[index][levelNext].defense;
        int range_cur = m_SkillProperties[index][levelCurent].range;
        int range_next = m_SkillProperties[index][levelNext].range;
        int timeStep = m_SkillProperties[index][levelCurent].time_step;
        int action_cur = m_SkillProperties[index][levelCurent].time_action;
        int action_next = m_SkillProperties[index][levelNext].time_action;
        int cooldown = m_SkillProperties[index][levelNext].time_cooldown;

        m_SpriteIcon.SetSprite(icon);
        m_TxtCoolDown.text = cooldown.ToString();
        // The name entry is a format string. Its first placeholder takes a line break plus the
        // next level in coloured markup, e.g. "Lv.3" for a skill at level 2.
        m_TxtName.text = string.Format(name, "\n^C00ff00ff" + "Lv." + levelNext);
        // Each skill index has its own placeholder layout. A stat is written as its current value
        // followed by its gain, so damage 10 now and 15 next gives "10(+5)" inside the colour
        // markup. Indexes other than 0 to 3 leave the description unchanged.
        switch (index)
        {
            case 0:
                m_TxtDesc.text = string.Format(desc, dmg_cur + "^cffff(^C00ff00ff+" + (dmg_next - dmg_cur) + "^cffff)");
                break;
            case 1:
                m_TxtDesc.text = string.Format(desc, timeStep, hp_cur + "^cffff(^C00ff00ff+" + (hp_next - hp_cur) + "^cffff)", action_cur + "^cffff(^C00ff00ff+" + (action_next - action_cur) + "^cffff)");
                break;
            case 2:
                m_TxtDesc.text = string.Format(desc, defense_cur + "^cffff(^C00ff00ff+" + (defense_next - defense_cur) + "^cffff)", action_cur + "^cffff(^C00ff00ff+" + (action_next - action_cur) + "^cffff)");
                break;
            case 3:
                m_TxtDesc.text = string.Format(desc, action_cur + "^cffff(^C00ff00ff+" + (action_next - action_cur) + "^cffff)", dmg_cur + "^cffff(^C00ff00ff+" + (dmg_next - dmg_cur) + "^cffff)", range_cur + "^cffff(^C00ff00ff+" + (range_next - range_cur) + "^cffff)");
                break;
        }
        // Shows the same current-level cost that OnClickUpgrade charges.
        m_TextCost.text = m_SkillProperties[index][GameStatic.m_SkillPrefs[index].Level].cost.ToString();
        // tk2d text meshes are rebuilt only on Commit, so each changed text needs one.
        m_TxtCoolDown.Commit();
        m_TxtName.Commit();
        m_TxtDesc.Commit();
        m_TextCost.Commit();
    }

    /// <summary>
    /// Cout The Formatted String
    /// </summary>
	int CountOccurrences(string input)
    {
        // Returns the highest placeholder index in a composite format string, or -1 when there is
        // none. After escaped braces are removed and the string is split on { and }, placeholders
        // sit at odd positions. For example "{0} hits {1:N0}" splits into "", "0", " hits ",
        // "1:N0", "", which yields 0 and 1, so the result is 1.
        var maxIndex = -1;

        var split = input
            //Remove All Double { which is an Escape Charater for {
            .Replace("{{", string.Empty)
            //Remove All Double } which is an Escape Charater for }
            .Replace("}}", string.Empty)
            //Split Round All the {}
            .Split("{}".ToCharArray());

        // Loop Through All the Items that have been Split
        for (var i = 1; i < split.Length - 1; i += 2)
        {
            int thisIndex;
            //Split Again to split the index away from the other formating() such as the alighnment
            // As we only need to know the index 
            var thisIndexStr = split[i].Split(',')[0].Split(':')[0];
            //Try and parse the string, if it cannot be parsed the item is skipped
            if (int.TryParse(thisIndexStr, out thisIndex))
            {
                //Compare the largest number with the current index
                if (maxIndex < thisIndex)
                {
                    maxIndex = thisIndex;
                }
            }
        }
        return maxIndex;
    }
}
