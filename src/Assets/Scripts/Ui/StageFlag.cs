/*
 * Shows one stage on the map and reacts to clicks on it. Start reads the stage's saved entry in
 * GameStatic.m_StagePrefs and the current GameStatic.Star, then chooses a flag sprite, star
 * sprites and a locked or unlocked state, refitting the click collider to the chosen sprite. A
 * click on an unlocked flag raises OnClickMapFlag with m_StageIndex, which MapChoose handles by
 * opening the map dialog. A click on a locked flag shows a toast explaining why, using the reason
 * Start recorded.
 */
using UnityEngine;

public class StageFlag : MonoBehaviour
{
    public int m_StageIndex;
    public tk2dSprite m_TargetSprite;
    public tk2dSprite m_StarSprite1;
    public tk2dSprite m_StarSprite2;
    public tk2dSprite m_StarSprite3;

    public BoxCollider m_BoxCollider;

    private bool m_IsUnlock = false;
    /// <summary>
    /// Reason for the lock, read by OnClickFlag: 0 when the stage's unlock is 0, 1 when the star
    /// total is below requirementStar.
    /// </summary>
    private int m_ErrorType;

    /// <summary>
    /// Three outcomes: unlock 0 means locked with reason 0; unlocked but GameStatic.Star below
    /// requirementStar means locked with reason 1; otherwise unlocked, with the flag and stars
    /// chosen by level. A level outside 0 to 3 matches no case, so the sprites stay as placed in
    /// the scene.
    /// </summary>
    void Start()
    {
        if (GameStatic.m_StagePrefs[m_StageIndex].unlock == 0)
        {
            m_IsUnlock = false;
            m_ErrorType = 0;
            SetFlag("xinguang2");
            SetStar(false);
        }
        else
        {
            if (GameStatic.Star < GameStatic.m_StagePrefs[m_StageIndex].requirementStar)
            {
                m_IsUnlock = false;
                m_ErrorType = 1;
                SetFlag("xinguang2");
                SetStar(false);
            }
            else
            {
                m_IsUnlock = true;
                switch (GameStatic.m_StagePrefs[m_StageIndex].level)
                {
                    case 0:
                        SetFlag("xinguang");
                        SetStar(false);
                        break;
                    case 1:
                        SetFlag("tongguang");
                        SetStar(true, 1);
                        break;
                    case 2:
                        SetFlag("tongguang2");
                        SetStar(true, 2);
                        break;
                    case 3:
                        SetFlag("tongguang3");
                        SetStar(true, 3);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Refits the BoxCollider to the new sprite's bounds, so the clickable area, which also blocks
    /// map dragging in MapChoose, matches the flag shown.
    /// </summary>
    void SetFlag(string name)
    {
        m_TargetSprite.SetSprite(name);
        m_BoxCollider.size = m_TargetSprite.GetBounds().size;
        m_BoxCollider.center = m_TargetSprite.GetBounds().center;
    }

    /// <summary>
    /// Shows or hides all three stars together; when shown, the first level stars get "xinxin1" and
    /// the rest "xinxin2". Any level other than 1 to 3 leaves their current sprites unchanged.
    /// </summary>
    void SetStar(bool isActive, int level = 0)
    {
        m_StarSprite1.gameObject.SetActive(isActive);
        m_StarSprite2.gameObject.SetActive(isActive);
        m_StarSprite3.gameObject.SetActive(isActive);

        if (isActive)
        {
            switch (level)
            {
                case 1:
                    m_StarSprite1.SetSprite("xinxin1");
                    m_StarSprite2.SetSprite("xinxin2");
                    m_StarSprite3.SetSprite("xinxin2");
                    break;
                case 2:
                    m_StarSprite1.SetSprite("xinxin1");
                    m_StarSprite2.SetSprite("xinxin1");
                    m_StarSprite3.SetSprite("xinxin2");
                    break;
                case 3:
                    m_StarSprite1.SetSprite("xinxin1");
                    m_StarSprite2.SetSprite("xinxin1");
                    m_StarSprite3.SetSprite("xinxin1");
                    break;
            }
        }
    }

    /// <summary>
    /// Locked flags spawn the toast at the flag's own position, with text picked by m_ErrorType and
    /// by country code VN; reason 1 includes the stage's requirementStar.
    /// </summary>
    public void OnClickFlag(tk2dUIItem uiitem)
    {
        if(m_IsUnlock)
             GameEventManager.TriggerEvent("OnClickMapFlag", new GameEventArgs() { Integer = m_StageIndex });
        else
        {
            if(m_ErrorType == 0)
            {
                UIToast _toast = Instantiate(Resources.Load<GameObject>("ui/Toast"), uiitem.gameObject.transform.position, Quaternion.identity).GetComponent<UIToast>();
                if (GameStatic.m_CountryCode.Equals("VN"))
                {
                    _toast.Initialize("Màn chơi bị khóa", 180, 40);
                }
                else
                {
                    _toast.Initialize("Stage locked", 160, 40);
                }
            }
            else if(m_ErrorType == 1)
            {
                UIToast _toast = Instantiate(Resources.Load<GameObject>("ui/Toast"), uiitem.gameObject.transform.position, Quaternion.identity).GetComponent<UIToast>();
                if (GameStatic.m_CountryCode.Equals("VN"))
                {
                    _toast.Initialize(string.Format("Yêu cầu {0} sao để mở màn chơi", GameStatic.m_StagePrefs[m_StageIndex].requirementStar), 350, 40);
                }
                else
                {
                    _toast.Initialize(string.Format("Requirement {0} star to open this stage", GameStatic.m_StagePrefs[m_StageIndex].requirementStar), 400, 40);
                }
            }
        }
    }
}
