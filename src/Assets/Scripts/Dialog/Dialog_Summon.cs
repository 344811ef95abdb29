/*
 * Lists the player's summons, previews the selected one with a Spine animation and shows its stats
 * at its saved level. OnEnable resets the selection to index 0, loads that summon's data and
 * scales the dialog in. Selecting a slot swaps the preview through SetPreview. The upgrade button
 * opens the upgrade dialog and passes m_Index through SendMessage, and SummonUpgrade raises the
 * level by one, up to 3, and refreshes the texts. The preview alternates between the "run" and
 * "atk1" animations.
 */
using DG.Tweening;
using Spine;
using Spine.Unity;
using System;
using System.Collections.Generic;
using UnityEngine;

public class Dialog_Summon : MonoBehaviour
{
    public GameObject m_Dialog;
    public GameObject m_Mask;
    public GameObject m_Dialog_Upgrade;
    public Transform m_Comm_Summon_Selected;
    public SkeletonAnimation m_Animation;

    public tk2dTextMesh m_Text_Name;
    public tk2dTextMesh m_Text_Desc;
    public tk2dTextMesh m_Text_Hp;
    public tk2dTextMesh m_Text_Attack;
    public tk2dTextMesh m_Text_Defense;
    public tk2dTextMesh m_Text_MoveSpeed;

    /// <summary>
    /// Stats of the selected summon, indexed by its level.
    /// </summary>
    List<SummonItem> m_SummonDetail;
    int m_Index;

    void OnEnable()
    {
        m_Index = 0;
        m_SummonDetail = DataConnector.GetSummonById(GameStatic.m_SummonPrefs[0].id);
        SetPreview(0);
        // From() plays the tween from zero scale up to the dialog's current scale.
        m_Dialog.transform.DOScale(Vector3.zero, 0.5f).From().SetEase(Ease.OutBack, 1.5f);
        SetDetailSummonText();
        m_Comm_Summon_Selected.localPosition = new Vector3(-1.15f, 1, 0);
    }

    void SetDetailSummonText()
    {
        m_Text_Hp.text = m_SummonDetail[GameStatic.m_SummonPrefs[m_Index].level].hp.ToString();
        m_Text_Attack.text = m_SummonDetail[GameStatic.m_SummonPrefs[m_Index].level].attack_min + "-" + m_SummonDetail[GameStatic.m_SummonPrefs[m_Index].level].attack_max;
        m_Text_Defense.text = m_SummonDetail[GameStatic.m_SummonPrefs[m_Index].level].defense.ToString();
        m_Text_MoveSpeed.text = m_SummonDetail[GameStatic.m_SummonPrefs[m_Index].level].move_speed.ToString();
        m_Text_Hp.Commit();
        m_Text_Attack.Commit();
        m_Text_Defense.Commit();
        m_Text_MoveSpeed.Commit();
    }

    public void OnClickExit()
    {
        AudioManager.instance.PlaySound2D("Button");
        // Closing scales the dialog out, then fades the mask, then hides the object and restores
        // the scale and the mask's 0.6 alpha, so the next OnEnable starts from a visible dialog.
        m_Dialog.transform.DOScale(Vector3.zero, 0.5f).SetEase(Ease.InBack, 1.5f).OnComplete(() =>
        {
            m_Mask.GetComponent<tk2dSlicedSprite>().DOFade(0, 0.25f).SetEase(Ease.Linear).OnComplete(() =>
            {
                gameObject.SetActive(false);
                m_Dialog.transform.localScale = Vector3.one;
                m_Mask.GetComponent<tk2dSlicedSprite>().color = new Color(0, 0, 0, 0.6f);
            });
        });
    }

    public void OnClickSelectSummon(tk2dUIItem uiitem)
    {
        // The clicked item's Index component supplies the slot number, and the selection marker
        // moves onto that item.
        m_Index = uiitem.gameObject.GetComponent<Index>().m_Index;
        m_Comm_Summon_Selected.localPosition = uiitem.gameObject.transform.localPosition;
        SetPreview(m_Index);
    }

    public void OnClickSummonUpgrade()
    {
        m_Dialog_Upgrade.SetActive(true);
        // DontRequireReceiver keeps the call silent if nothing on the upgrade dialog has a
        // SetDetail method.
        m_Dialog_Upgrade.SendMessage("SetDetail", m_Index, SendMessageOptions.DontRequireReceiver);
    }

    public void SummonUpgrade()
    {
        // Level 3 is the cap. No diamonds are charged here; the caller deducts the cost.
        if (GameStatic.m_SummonPrefs[m_Index].level < 3)
        {
            GameStatic.m_SummonPrefs[m_Index].level++;
            m_Text_Name.text = DataSummon.SummonStory[m_Index].name + " ^C00ff00ff" + "Lv." + GameStatic.m_SummonPrefs[m_Index].level;
            m_Text_Name.Commit();
            SetDetailSummonText();
        }
    }

    void SetPreview(int index)
    {
        m_SummonDetail = DataConnector.GetSummonById(GameStatic.m_SummonPrefs[index].id);

        // The handler is removed before the skeleton is replaced and added again after Initialize,
        // so it stays attached once to the current animation state.
        m_Animation.state.Complete -= OnAnimationComplete;
        m_Animation.skeletonDataAsset.Reset();
        // The asset path is built from the slot index, e.g. "ui/skeletonData/ui_npc_2" for slot 2.
        m_Animation.skeletonDataAsset = Resources.Load<SkeletonDataAsset>("ui/skeletonData/ui_npc_" + index);
        m_Animation.Initialize(true);
        m_Animation.state.Complete += OnAnimationComplete;

        // Name and story read m_Index rather than the parameter. Both callers set m_Index to the
        // same value first.
        m_Text_Name.text = DataSummon.SummonStory[m_Index].name + " ^C00ff00ff" + "Lv." + GameStatic.m_SummonPrefs[m_Index].level;
        m_Text_Desc.text = DataSummon.SummonStory[m_Index].story;
        m_Text_Name.Commit();
        m_Text_Desc.Commit();
        SetDetailSummonText();

        // Frees assets that nothing references any more, such as the skeleton data just replaced.
        Resources.UnloadUnusedAssets();
    }

    private void OnAnimationComplete(Spine.AnimationState state, int trackIndex, int count)
    {
        // Switches to "atk1" once the state's string form is "run" and the reported count reaches
        // 5. It switches back to "run" once "atk1" reaches 3.
        if (state.ToString() == "run")
        {
            if (count >= 5)
            {
                m_Animation.state.SetAnimation(0, "atk1", true);
            }
        }
        else if (state.ToString() == "atk1")
        {
            if (count >= 3)
            {
                m_Animation.state.SetAnimation(0, "run", true);
            }
        }
    }
}
