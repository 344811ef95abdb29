/*
 * Drives a modal hero panel that shows the stats and skill descriptions of one of five heroes,
 * lets the player switch which hero is viewed, and spends diamonds to buy or level up the viewed
 * hero. Two indices matter: m_Index is the hero being viewed, while GameStatic.m_HeroSelected is
 * the stored selection that outlives the dialog. Per-level stat rows and per-skill rank rows come
 * from DataConnector for the viewed hero and are indexed by the levels kept in
 * GameStatic.m_HeroPrefs. Clicks go through OnClickSelectHero, OnClickSelectSkill and
 * OnClickUpgradeHero, which update GameStatic and then redraw through SetDetailHeroSelected,
 * SetDetailHeroText, SetDetailSkillSelected and SetStackSkill.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core;
using DG.Tweening.Plugins.Options;

public class Dialog_Heroes : MonoBehaviour {
	public GameObject m_Dialog;
	public GameObject m_Mask;
	public Transform m_Comm_Hero_Selected;
	public Transform m_Comm_Skill_Selected;
	public Transform m_Comm_Check_Selected;
	/// <summary>
	/// Overlay over the avatar that FadeMaskAvatar flashes whenever the viewed hero changes or a
	/// purchase succeeds.
	/// </summary>
	public tk2dSprite m_Comm_Mask_Avatar;
	public tk2dSprite m_Comm_Avatar;

	public tk2dSprite m_Skill_Icon_Global;
	public tk2dSprite m_Skill_Icon_1;
	public tk2dSprite m_Skill_Icon_2;
	public tk2dSprite m_Skill_Icon_3;
	public tk2dSprite m_Skill_Icon_4;

	public tk2dTextMesh m_Text_Name;
	public tk2dTextMesh m_Text_Desc;

	public tk2dTextMesh m_Text_Cost;
	public tk2dTextMesh m_Text_Level;
	public tk2dTextMesh m_Text_Hp;
	public tk2dTextMesh m_Text_Attack;
	public tk2dTextMesh m_Text_Defense;
	public tk2dTextMesh m_Text_AttackSpeed;
	public tk2dTextMesh m_Text_MoveSpeed;
	public tk2dTextMesh m_Text_AttackInterval;

	public tk2dSlicedSprite m_Btn_Upgrade;

	public GameObject[] m_Skill_Stack;
	/// <summary>
	/// One entry per skill slot (0 to 3), and each holds four rows in m_RowData; SetStackSkill
	/// turns on as many rows as the skill's rank.
	/// </summary>
	public RowStack[] m_Stack_Layout;

	/// <summary>
	/// Stat rows for the viewed hero, read at index Level, so the row must exist for the hero's
	/// current level count.
	/// </summary>
	List<HeroItem> m_HeroDetail;
	/// <summary>
	/// Outer index is the skill slot 0 to 3; the inner array holds one entry per skill rank, read
	/// at rank minus one.
	/// </summary>
	List<HeroSkillProperty[]> m_HeroSkillProperty;

	/// <summary>
	/// Index of the hero being viewed, which can differ from GameStatic.m_HeroSelected until the
	/// player confirms with the upgrade button.
	/// </summary>
	int m_Index;

	DG.Tweening.Tweener t_Fade;

	/// <summary>
	/// Each time the dialog is activated, it starts on the stored selection and the first skill
	/// slot. From() tweens the scale from zero up to the current scale, so the scale must already
	/// be back to one, which the exit callbacks restore.
	/// </summary>
	void OnEnable () {
		m_Index = GameStatic.m_HeroSelected;
		m_HeroDetail = DataConnector.GetHeroById(GameStatic.m_HeroPrefs[GameStatic.m_HeroSelected].Id);
		m_HeroSkillProperty = DataConnector.GetHeroSkillPropertyById(GameStatic.m_HeroPrefs[GameStatic.m_HeroSelected].Id);
		m_Dialog.transform.DOScale (Vector3.zero, 0.5f).From ().SetEase (Ease.OutBack, 1.5f);
		SetDetailHeroSelected (GameStatic.m_HeroSelected);
		SetDetailSkillSelected (0);
		SetHeroChecked (GameStatic.m_HeroSelected);
	}


	/// <summary>
	/// Closes in two chained steps: a 0.5 s shrink, then a 0.25 s mask fade, and only then
	/// deactivation.
	/// </summary>
	public void OnClickExit() {
		AudioManager.instance.PlaySound2D ("Button");
		m_Dialog.transform.DOScale (Vector3.zero, 0.5f).SetEase (Ease.InBack, 1.5f).OnComplete (() => {
			m_Mask.GetComponent<tk2dSlicedSprite>().DOFade(0, 0.25f).SetEase(Ease.Linear).OnComplete(()=>{
				this.gameObject.SetActive(false);
				// Restores the full scale and the mask's 0.6 alpha after deactivation, so the
				// From() tween in the next OnEnable grows back to full size and the mask is
				// visible again.
				m_Dialog.transform.localScale = Vector3.one;
				m_Mask.GetComponent<tk2dSlicedSprite>().color = new Color(0, 0, 0, 0.6f);
			});
		});
	}
	/// <summary>
	/// Every stat and the displayed cost come from the same row, m_HeroDetail[Level];
	/// OnClickUpgradeHero charges that same row's cost, so the shown price is what gets deducted.
	/// For example, a hero at Level 3 shows row 3. Commit pushes the new strings to the tk2d
	/// meshes.
	/// </summary>
	void SetDetailHeroText() {
		m_Text_Level.text = m_HeroDetail [GameStatic.m_HeroPrefs[m_Index].Level].level.ToString ();
		m_Text_Hp.text = m_HeroDetail [GameStatic.m_HeroPrefs[m_Index].Level].hp.ToString ();
		m_Text_Attack.text = m_HeroDetail [GameStatic.m_HeroPrefs[m_Index].Level].attack_min + "-" + m_HeroDetail [GameStatic.m_HeroPrefs[m_Index].Level].attack_max;
		m_Text_Defense.text = m_HeroDetail [GameStatic.m_HeroPrefs[m_Index].Level].defense.ToString ();
		m_Text_AttackSpeed.text = m_HeroDetail [GameStatic.m_HeroPrefs[m_Index].Level].attack_speed.ToString ();
		m_Text_MoveSpeed.text = m_HeroDetail [GameStatic.m_HeroPrefs[m_Index].Level].move_speed.ToString ();
		m_Text_AttackInterval.text = m_HeroDetail [GameStatic.m_HeroPrefs[m_Index].Level].attack_interval.ToString ();
		m_Text_Cost.text = m_HeroDetail [GameStatic.m_HeroPrefs[m_Index].Level].cost.ToString ();
		m_Text_Level.Commit ();
		m_Text_Hp.Commit ();
		m_Text_Attack.Commit ();
		m_Text_Defense.Commit ();
		m_Text_AttackSpeed.Commit ();
		m_Text_MoveSpeed.Commit ();
		m_Text_AttackInterval.Commit ();
		m_Text_Cost.Commit ();
		// The upgrade button is hidden only when the viewed hero is the stored selection and is at
		// Level 10 or more. For the stored selection below level 10 its visibility is left as it
		// was, and for any other hero it is shown.
		if (m_Index == GameStatic.m_HeroSelected) {
			if (GameStatic.m_HeroPrefs [m_Index].Level >= 10) {
				m_Btn_Upgrade.gameObject.SetActive (false);
			}
		} else {
			m_Btn_Upgrade.gameObject.SetActive (true);
		}
	}
	/// <summary>
	/// Reloads both data lists for the given hero before anything reads them, because
	/// SetDetailHeroText and SetDetailSkillSelected index these lists right afterwards.
	/// </summary>
	void SetDetailHeroSelected(int indexSelected) {
		m_HeroDetail = DataConnector.GetHeroById (GameStatic.m_HeroPrefs[indexSelected].Id);
		m_HeroSkillProperty = DataConnector.GetHeroSkillPropertyById (GameStatic.m_HeroPrefs[indexSelected].Id);
		// Three button states: unlocked and stored as selected gives btn5 with child 0, unlocked
		// but not selected gives btn6 with child 1, and locked gives btn6 with child 0.
		if (GameStatic.m_HeroPrefs [indexSelected].Unlock == 1) {
			if (indexSelected == GameStatic.m_HeroSelected) {
				m_Btn_Upgrade.SetSprite ("btn5");
				m_Btn_Upgrade.transform.GetChild (0).gameObject.SetActive (true);
				m_Btn_Upgrade.transform.GetChild (1).gameObject.SetActive (false);
			} else {
				m_Btn_Upgrade.SetSprite ("btn6");
				m_Btn_Upgrade.transform.GetChild (0).gameObject.SetActive (false);
				m_Btn_Upgrade.transform.GetChild (1).gameObject.SetActive (true);
			}
		} else {
			m_Btn_Upgrade.SetSprite ("btn6");
			m_Btn_Upgrade.transform.GetChild (0).gameObject.SetActive (true);
			m_Btn_Upgrade.transform.GetChild (1).gameObject.SetActive (false);
		}
		// Each of the five cases places the highlight at a fixed x (spaced 0.86 apart) and sets
		// the avatar and the four skill icons. The global icon starts on skill 1 to match
		// SetDetailSkillSelected(0). An index outside 0 to 4 leaves these visuals unchanged.
		switch (indexSelected) {
		case 0:
			// This overwrites the position that OnClickSelectHero copied from the clicked item
			// just before the call.
			m_Comm_Hero_Selected.localPosition = new Vector3 (-3.5f, 0, 0);
			m_Comm_Avatar.SetSprite ("Paladin");
			m_Skill_Icon_Global.SetSprite ("Paladin_skill1");
			m_Skill_Icon_1.SetSprite ("Paladin_skill1");
			m_Skill_Icon_2.SetSprite ("Paladin_skill2");
			m_Skill_Icon_3.SetSprite ("Paladin_skill3");
			m_Skill_Icon_4.SetSprite ("Paladin_skill4");
			break;
		case 1:
			m_Comm_Hero_Selected.localPosition = new Vector3 (-2.64f, 0, 0);
			m_Comm_Avatar.SetSprite ("Lina");
			m_Skill_Icon_Global.SetSprite ("Lina_skill1");
			m_Skill_Icon_1.SetSprite ("Lina_skill1");
			m_Skill_Icon_2.SetSprite ("Lina_skill2");
			m_Skill_Icon_3.SetSprite ("Lina_skill3");
			m_Skill_Icon_4.SetSprite ("Lina_skill4");
			break;
		case 2:
			m_Comm_Hero_Selected.localPosition = new Vector3 (-1.78f, 0, 0);
			m_Comm_Avatar.SetSprite ("Barbarian");
			m_Skill_Icon_Global.SetSprite ("Barbarian_skill1");
			m_Skill_Icon_1.SetSprite ("Barbarian_skill1");
			m_Skill_Icon_2.SetSprite ("Barbarian_skill2");
			m_Skill_Icon_3.SetSprite ("Barbarian_skill3");
			m_Skill_Icon_4.SetSprite ("Barbarian_skill4");
			break;
		case 3:
			m_Comm_Hero_Selected.localPosition = new Vector3 (-0.92f, 0, 0);
			m_Comm_Avatar.SetSprite ("Windrunner");
			m_Skill_Icon_Global.SetSprite ("Windrunner_skill1");
			m_Skill_Icon_1.SetSprite ("Windrunner_skill1");
			m_Skill_Icon_2.SetSprite ("Windrunner_skill2");
			m_Skill_Icon_3.SetSprite ("Windrunner_skill3");
			m_Skill_Icon_4.SetSprite ("Windrunner_skill4");
			break;
		case 4:
			m_Comm_Hero_Selected.localPosition = new Vector3 (-0.06f, 0, 0);
			m_Comm_Avatar.SetSprite ("DragonKnight");
			m_Skill_Icon_Global.SetSprite ("DragonKnight_skill1");
			m_Skill_Icon_1.SetSprite ("DragonKnight_skill1");
			m_Skill_Icon_2.SetSprite ("DragonKnight_skill2");
			m_Skill_Icon_3.SetSprite ("DragonKnight_skill3");
			m_Skill_Icon_4.SetSprite ("DragonKnight_skill4");
			break;
		}
		SetDetailHeroText ();
	}
	/// <summary>
	/// Moves the check mark to the hero's slot (y is 0.27) and broadcasts OnHeroSelected with a
	/// per-hero string. The slot order 0 to 4 maps to ids 90001, 90005, 90003, 90002 and 90007, not
	/// in numeric order, so keep this mapping in step with the sprites in SetDetailHeroSelected.
	/// </summary>
	void SetHeroChecked(int indexChecked) {
		switch (indexChecked) {
		case 0:
			m_Comm_Check_Selected.localPosition = new Vector3 (-3.75f, 0.24f + 0.03f, 0);
			GameEventManager.TriggerEvent ("OnHeroSelected", new GameEventArgs{ String = "90001_head" });
			break;
		case 1:
			m_Comm_Check_Selected.localPosition = new Vector3 (-2.9f, 0.24f + 0.03f, 0);
			GameEventManager.TriggerEvent ("OnHeroSelected", new GameEventArgs{ String = "90005_head" });
			break;
		case 2:
			m_Comm_Check_Selected.localPosition = new Vector3 (-2.05f, 0.24f + 0.03f, 0);
			GameEventManager.TriggerEvent ("OnHeroSelected", new GameEventArgs{ String = "90003_head" });
			break;
		case 3:
			m_Comm_Check_Selected.localPosition = new Vector3 (-1.2f, 0.24f + 0.03f, 0);
			GameEventManager.TriggerEvent ("OnHeroSelected", new GameEventArgs{ String = "90002_head" });
			break;
		case 4:
			m_Comm_Check_Selected.localPosition = new Vector3 (-0.35f, 0.24f + 0.03f, 0);
			GameEventManager.TriggerEvent ("OnHeroSelected", new GameEventArgs{ String = "90007_head" });
			break;
		}

	}
	/// <summary>
	/// Shows the name and description of one skill slot (0 to 3) at the viewed hero's current rank,
	/// then redraws the rank rows of all four slots. desc is a composite format string, and the
	/// per-hero field lists below fill its {0}, {1}… placeholders in order, so the argument order
	/// must match the data text. An Id missing from the inner switch leaves the previous
	/// description on screen.
	/// </summary>
	void SetDetailSkillSelected(int index) {
		switch (index) {
		case 0:
			// Only slot 0 moves the skill highlight here, since OnEnable, OnClickSelectHero and
			// OnClickUpgradeHero call with 0 and have no clicked item. For the other slots
			// OnClickSelectSkill has already placed it.
			m_Comm_Skill_Selected.localPosition = new Vector3 (-1.5f, -0.8f, 0);
			// The large icon copies whatever sprite the slot icon currently shows, so
			// SetDetailHeroSelected must have set the slot icons first.
			m_Skill_Icon_Global.SetSprite(m_Skill_Icon_1.CurrentSprite.name);
			// Rank is 1-based, so rank 1 reads row 0. Unlike slots 1 to 3 there is no clamp here,
			// so Skill1 must already be at least 1.
			int index_1 = GameStatic.m_HeroPrefs[m_Index].Skill1 - 1;
			m_Text_Name.text = m_HeroSkillProperty [0] [index_1].name;
			m_Text_Name.Commit ();
			switch (GameStatic.m_HeroPrefs[m_Index].Id) {
			case "90001":
				m_Text_Desc.text = string.Format (m_HeroSkillProperty [0] [index_1].desc, m_HeroSkillProperty [0] [index_1].damage, m_HeroSkillProperty [0] [index_1].time_stun);
				break;
			case "90002":
				m_Text_Desc.text = string.Format (m_HeroSkillProperty [0] [index_1].desc, m_HeroSkillProperty [0] [index_1].number_arrow, m_HeroSkillProperty [0] [index_1].damage);
				break;
			case "90003":
				m_Text_Desc.text = string.Format (m_HeroSkillProperty [0] [index_1].desc, m_HeroSkillProperty [0] [index_1].damage, m_HeroSkillProperty [0] [index_1].effect_slow);
				break;
			case "90005":
				m_Text_Desc.text = string.Format (m_HeroSkillProperty [0] [index_1].desc, m_HeroSkillProperty [0] [index_1].fire_ball, m_HeroSkillProperty [0] [index_1].damage);
				break;
			case "90007":
				m_Text_Desc.text = string.Format (m_HeroSkillProperty [0] [index_1].desc, m_HeroSkillProperty [0] [index_1].damage, m_HeroSkillProperty [0] [index_1].time_stun);
				break;
			}
			break;
		case 1:
			m_Skill_Icon_Global.SetSprite(m_Skill_Icon_2.CurrentSprite.name);
			// Rank 0 (not yet learned) is clamped to row 0 so the first-rank text is still shown.
			// For example, Skill2 = 3 reads row 2 and Skill2 = 0 reads row 0.
			int index_2 = GameStatic.m_HeroPrefs[m_Index].Skill2 == 0 ? 0 : GameStatic.m_HeroPrefs[m_Index].Skill2 - 1;
			m_Text_Name.text = m_HeroSkillProperty [1] [index_2].name;
			m_Text_Name.Commit ();
			switch (GameStatic.m_HeroPrefs[m_Index].Id) {
			case "90001":
				m_Text_Desc.text = string.Format (m_HeroSkillProperty [1] [index_2].desc, m_HeroSkillProperty [1] [index_2].refect_damage, m_HeroSkillProperty [1] [index_2].percentage_chance_refect, m_HeroSkillProperty [1] [index_2].time_action);
				break;
			case "90002":
				m_Text_Desc.text = string.Format (m_HeroSkillProperty [1] [index_2].desc, m_HeroSkillProperty [1] [index_2].percentage_atk_speed, m_HeroSkillProperty [1] [index_2].time_action);
				break;
			case "90003":
				m_Text_Desc.text = string.Format (m_HeroSkillProperty [1] [index_2].desc, m_HeroSkillProperty [1] [index_2].damage, m_HeroSkillProperty [1] [index_2].time_stun);
				break;
			case "90005":
				m_Text_Desc.text = string.Format (m_HeroSkillProperty [1] [index_2].desc, m_HeroSkillProperty [1] [index_2].damage, m_HeroSkillProperty [1] [index_2].time_stun);
				break;
			case "90007":
				m_Text_Desc.text = string.Format (m_HeroSkillProperty [1] [index_2].desc, m_HeroSkillProperty [1] [index_2].damage);
				break;
			}
			break;
		case 2:
			m_Skill_Icon_Global.SetSprite(m_Skill_Icon_3.CurrentSprite.name);
			int index_3 = GameStatic.m_HeroPrefs[m_Index].Skill3 == 0 ? 0 : GameStatic.m_HeroPrefs[m_Index].Skill3 - 1;
			m_Text_Name.text = m_HeroSkillProperty [2] [index_3].name;
			m_Text_Name.Commit ();
			switch (GameStatic.m_HeroPrefs[m_Index].Id) {
			case "90001":
				m_Text_Desc.text = string.Format (m_HeroSkillProperty [2] [index_3].desc, m_HeroSkillProperty [2] [index_3].damage, m_HeroSkillProperty [2] [index_3].hp_increase);
				break;
			case "90002":
				m_Text_Desc.text = string.Format (m_HeroSkillProperty [2] [index_3].desc, m_HeroSkillProperty [2] [index_3].damage);
				break;
			case "90003":
				m_Text_Desc.text = string.Format (m_HeroSkillProperty [2] [index_3].desc, m_HeroSkillProperty [2] [index_3].damage, m_HeroSkillProperty [2] [index_3].time_action);
				break;
			case "90005":
				m_Text_Desc.text = string.Format (m_HeroSkillProperty [2] [index_3].desc, m_HeroSkillProperty [2] [index_3].damage);
				break;
			case "90007":
				m_Text_Desc.text = string.Format (m_HeroSkillProperty [2] [index_3].desc, m_HeroSkillProperty [2] [index_3].percentage_atk_speed, m_HeroSkillProperty [2] [index_3].percentage_defense);
				break;
			}
			break;
		case 3:
			m_Skill_Icon_Global.SetSprite(m_Skill_Icon_4.CurrentSprite.name);
			int index_4 = GameStatic.m_HeroPrefs[m_Index].Skill4 == 0 ? 0 : GameStatic.m_HeroPrefs[m_Index].Skill4 - 1;
			m_Text_Name.text = m_HeroSkillProperty [3] [index_4].name;
			m_Text_Name.Commit ();
			switch (GameStatic.m_HeroPrefs[m_Index].Id) {
			case "90001":
				m_Text_Desc.text = string.Format (m_HeroSkillProperty [3] [index_4].desc, m_HeroSkillProperty [3] [index_4].damage_decrease, m_HeroSkillProperty [3] [index_4].time_action);
				break;
			case "90002":
				m_Text_Desc.text = string.Format (m_HeroSkillProperty [3] [index_4].desc, m_HeroSkillProperty [3] [index_4].summon_phantom, m_HeroSkillProperty [3] [index_4].time_action);
				break;
			case "90003":
				m_Text_Desc.text = string.Format (m_HeroSkillProperty [3] [index_4].desc, m_HeroSkillProperty [3] [index_4].percentage_damage, m_HeroSkillProperty [3] [index_4].percentage_speed, m_HeroSkillProperty [3] [index_4].percentage_defense);
				break;
			case "90005":
				m_Text_Desc.text = string.Format (m_HeroSkillProperty [3] [index_4].desc, m_HeroSkillProperty [3] [index_4].damage, m_HeroSkillProperty [3] [index_4].time_stun,
					m_HeroSkillProperty [3] [index_4].warcraft_hp, m_HeroSkillProperty [3] [index_4].warcraft_atk_min, m_HeroSkillProperty [3] [index_4].warcraft_atk_max);
				break;
			case "90007":
				m_Text_Desc.text = string.Format (m_HeroSkillProperty [3] [index_4].desc, m_HeroSkillProperty [3] [index_4].dragon_atk_min, m_HeroSkillProperty [3] [index_4].dragon_atk_max, m_HeroSkillProperty [3] [index_4].dragon_hp);
				break;
			}
			break;
		}
		// Refreshes the rank rows of every slot, not just the selected one, so they also reflect
		// rank changes made by OnClickUpgradeHero.
		SetStackSkill (0, GameStatic.m_HeroPrefs[m_Index].Skill1);
		SetStackSkill (1, GameStatic.m_HeroPrefs[m_Index].Skill2);
		SetStackSkill (2, GameStatic.m_HeroPrefs[m_Index].Skill3);
		SetStackSkill (3, GameStatic.m_HeroPrefs[m_Index].Skill4);
	}
	/// <summary>
	/// Turns on the first levelSkill of the four rows in the slot's layout and turns off the rest.
	/// For example, rank 2 turns on rows 0 and 1 and turns off rows 2 and 3. A rank outside 0 to 4
	/// leaves the rows as they were.
	/// </summary>
	void SetStackSkill(int skillId, int levelSkill) {
		switch (levelSkill) {
		case 0:
			m_Stack_Layout [skillId].m_RowData [0].SetActive (false);
			m_Stack_Layout [skillId].m_RowData [1].SetActive (false);
			m_Stack_Layout [skillId].m_RowData [2].SetActive (false);
			m_Stack_Layout [skillId].m_RowData [3].SetActive (false);
			break;
		case 1:
			m_Stack_Layout [skillId].m_RowData [0].SetActive (true);
			m_Stack_Layout [skillId].m_RowData [1].SetActive (false);
			m_Stack_Layout [skillId].m_RowData [2].SetActive (false);
			m_Stack_Layout [skillId].m_RowData [3].SetActive (false);
			break;
		case 2:
			m_Stack_Layout [skillId].m_RowData [0].SetActive (true);
			m_Stack_Layout [skillId].m_RowData [1].SetActive (true);
			m_Stack_Layout [skillId].m_RowData [2].SetActive (false);
			m_Stack_Layout [skillId].m_RowData [3].SetActive (false);
			break;
		case 3:
			m_Stack_Layout [skillId].m_RowData [0].SetActive (true);
			m_Stack_Layout [skillId].m_RowData [1].SetActive (true);
			m_Stack_Layout [skillId].m_RowData [2].SetActive (true);
			m_Stack_Layout [skillId].m_RowData [3].SetActive (false);
			break;
		case 4:
			m_Stack_Layout [skillId].m_RowData [0].SetActive (true);
			m_Stack_Layout [skillId].m_RowData [1].SetActive (true);
			m_Stack_Layout [skillId].m_RowData [2].SetActive (true);
			m_Stack_Layout [skillId].m_RowData [3].SetActive (true);
			break;
		}
	}

	/// <summary>
	/// Killing the tweens on the sprite first stops rapid clicks from stacking fades. Alpha is
	/// reset to 0, fades to 0.75 in 0.1 s, and the two Yoyo loops bring it back to 0, a flash of
	/// 0.2 s in total.
	/// </summary>
	void FadeMaskAvatar() {
		DOTween.Kill (m_Comm_Mask_Avatar);
		m_Comm_Mask_Avatar.color = new Color (1, 1, 1, 0);
		t_Fade = m_Comm_Mask_Avatar.DOFade (0.75f, 0.1f).SetLoops (2, LoopType.Yoyo);
	}
	/// <summary>
	/// Changes only the viewed hero (m_Index); the stored selection is changed only by
	/// OnClickUpgradeHero. The Index component on the clicked item supplies the hero slot.
	/// </summary>
	public void OnClickSelectHero(tk2dUIItem uiitem) {
		FadeMaskAvatar ();
		m_Index = uiitem.GetComponent<Index>().m_Index;
		m_Comm_Hero_Selected.localPosition = uiitem.gameObject.transform.localPosition;
		SetDetailHeroSelected (m_Index);
		SetDetailSkillSelected (0);
	}
	/// <summary>
	/// The Index component on the clicked item gives the skill slot 0 to 3 passed to
	/// SetDetailSkillSelected.
	/// </summary>
	public void OnClickSelectSkill(tk2dUIItem uiitem) {
		int index = uiitem.GetComponent<Index>().m_Index;
		m_Comm_Skill_Selected.localPosition = uiitem.gameObject.transform.localPosition;
		SetDetailSkillSelected (index);
	}

	/// <summary>
	/// Has three outcomes. Viewing an owned hero (Level &gt; 0) that isn't the stored selection
	/// makes it the selection for free. Otherwise, below level 10, the cost in m_HeroDetail[Level]
	/// is deducted if diamonds suffice, and a toast is shown if they don't. The skill ranks are
	/// then recomputed from Level whichever path ran.
	/// </summary>
	public void OnClickUpgradeHero() {
		if ((GameStatic.m_HeroSelected != m_Index) && GameStatic.m_HeroPrefs[m_Index].Level > 0) {
			GameStatic.m_HeroSelected = m_Index;
			m_Btn_Upgrade.SetSprite ("btn5");
			m_Btn_Upgrade.transform.GetChild (0).gameObject.SetActive (true);
			m_Btn_Upgrade.transform.GetChild (1).gameObject.SetActive (false);
			SetHeroChecked (GameStatic.m_HeroSelected);
			SetDetailHeroText ();
		} else if (GameStatic.m_HeroPrefs[m_Index].Level < 10) {
			if (GameStatic.Diamond >= m_HeroDetail [GameStatic.m_HeroPrefs[m_Index].Level].cost) {
				GameStatic.m_CountUpgradeLevelHero += 1;
				GameStatic.Diamond -= ( m_HeroDetail [GameStatic.m_HeroPrefs[m_Index].Level].cost );
				FadeMaskAvatar ();
				// Buying a locked hero selects it, unlocks it and raises Level from 0 to 1. The
				// dialog then closes with the same two-step animation as OnClickExit and opens the
				// award dialog with the "ico_" + Id sprite.
				if (GameStatic.m_HeroPrefs [m_Index].Unlock == 0) {
					GameStatic.m_HeroSelected = m_Index;
					GameStatic.m_HeroPrefs[m_Index].Unlock = 1;
					m_Btn_Upgrade.SetSprite ("btn5");
					m_Btn_Upgrade.transform.GetChild (0).gameObject.SetActive (true);
					m_Btn_Upgrade.transform.GetChild (1).gameObject.SetActive (false);
					GameStatic.m_HeroPrefs[m_Index].Level += 1;
					m_Dialog.transform.DOScale (Vector3.zero, 0.5f).SetEase (Ease.InBack, 1.5f).OnComplete (() => {
						m_Mask.GetComponent<tk2dSlicedSprite>().DOFade(0, 0.25f).SetEase(Ease.Linear).OnComplete(()=>{
							this.gameObject.SetActive(false);
							m_Dialog.transform.localScale = Vector3.one;
							m_Mask.GetComponent<tk2dSlicedSprite>().color = new Color(0, 0, 0, 0.6f);
							GameObject dialogAward = Instantiate (Resources.Load<GameObject>("ui/dialog/Dialog_UI_Award"));
							dialogAward.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 0f);
							Dialog_Award award = dialogAward.GetComponent<Dialog_Award>();
							// m_Index is read when this callback runs, after both tweens finish,
							// not when the purchase was made.
							award.SetAward("ico_" + GameStatic.m_HeroPrefs[m_Index].Id, 0);
						});
					});

				} else {
					// Only the stored selection gains a level here. For an unlocked hero that
					// isn't the selection, this path selects it and leaves Level unchanged.
					if (GameStatic.m_HeroSelected == m_Index) {
						GameStatic.m_HeroPrefs[m_Index].Level += 1;
					} else {
						GameStatic.m_HeroSelected = m_Index;
						m_Btn_Upgrade.SetSprite ("btn5");
						m_Btn_Upgrade.transform.GetChild (0).gameObject.SetActive (true);
						m_Btn_Upgrade.transform.GetChild (1).gameObject.SetActive (false);
					}
				}
				SetHeroChecked (GameStatic.m_HeroSelected);
				SetDetailHeroText();
			} else {
				// The toast is centred on the main camera, and its text depends on whether the
				// hero is still locked (buy) or owned (upgrade), in Vietnamese when the country
				// code is "VN".
				UIToast toast = Instantiate (Resources.Load<GameObject> ("ui/Toast")).GetComponent<UIToast> ();
				toast.gameObject.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 0f);
				if (GameStatic.m_HeroPrefs [m_Index].Unlock == 0) {
					if (GameStatic.m_CountryCode.Equals ("VN")) {
						toast.Initialize ("Bạn không đủ kim cương để mua tướng này.", 850, 40);
					} else {
						toast.Initialize ("Not enough diamond to buy this hero.", 850, 40);
					}
				} else {
					if (GameStatic.m_CountryCode.Equals ("VN")) {
						toast.Initialize ("Bạn không đủ kim cương để nâng cấp.", 850, 40);
					} else {
						toast.Initialize ("Not enough diamond to upgrade.", 850, 40);
					}
				}
			}
		}
		// Sets skill ranks from the hero's level. Every slot reaches rank 1 by level 4, after
		// which slots 1 and 2 rank up on odd levels and slots 3 and 4 on even levels, ending at
		// rank 4 at level 10. For example, level 7 gives 3, 3, 2, 2. Level 0, level 1 and levels
		// above 10 leave the ranks unchanged.
		switch (GameStatic.m_HeroPrefs [m_Index].Level) {
		case 1:
			break;
		case 2:
			GameStatic.m_HeroPrefs[m_Index].Skill1 = 1;
			GameStatic.m_HeroPrefs[m_Index].Skill2 = 1;
			break;
		case 3:
			GameStatic.m_HeroPrefs[m_Index].Skill1 = 1;
			GameStatic.m_HeroPrefs[m_Index].Skill2 = 1;
			GameStatic.m_HeroPrefs[m_Index].Skill3 = 1;
			break;
		case 4:
			GameStatic.m_HeroPrefs[m_Index].Skill1 = 1;
			GameStatic.m_HeroPrefs[m_Index].Skill2 = 1;
			GameStatic.m_HeroPrefs[m_Index].Skill3 = 1;
			GameStatic.m_HeroPrefs[m_Index].Skill4 = 1;
			break;
		case 5:
			GameStatic.m_HeroPrefs[m_Index].Skill1 = 2;
			GameStatic.m_HeroPrefs[m_Index].Skill2 = 2;
			GameStatic.m_HeroPrefs[m_Index].Skill3 = 1;
			GameStatic.m_HeroPrefs[m_Index].Skill4 = 1;
			break;
		case 6:
			GameStatic.m_HeroPrefs[m_Index].Skill1 = 2;
			GameStatic.m_HeroPrefs[m_Index].Skill2 = 2;
			GameStatic.m_HeroPrefs[m_Index].Skill3 = 2;
			GameStatic.m_HeroPrefs[m_Index].Skill4 = 2;
			break;
		case 7:
			GameStatic.m_HeroPrefs[m_Index].Skill1 = 3;
			GameStatic.m_HeroPrefs[m_Index].Skill2 = 3;
			GameStatic.m_HeroPrefs[m_Index].Skill3 = 2;
			GameStatic.m_HeroPrefs[m_Index].Skill4 = 2;
			break;
		case 8:
			GameStatic.m_HeroPrefs[m_Index].Skill1 = 3;
			GameStatic.m_HeroPrefs[m_Index].Skill2 = 3;
			GameStatic.m_HeroPrefs[m_Index].Skill3 = 3;
			GameStatic.m_HeroPrefs[m_Index].Skill4 = 3;
			break;
		case 9:
			GameStatic.m_HeroPrefs[m_Index].Skill1 = 4;
			GameStatic.m_HeroPrefs[m_Index].Skill2 = 4;
			GameStatic.m_HeroPrefs[m_Index].Skill3 = 3;
			GameStatic.m_HeroPrefs[m_Index].Skill4 = 3;
			break;
		case 10:
			GameStatic.m_HeroPrefs[m_Index].Skill1 = 4;
			GameStatic.m_HeroPrefs[m_Index].Skill2 = 4;
			GameStatic.m_HeroPrefs[m_Index].Skill3 = 4;
			GameStatic.m_HeroPrefs[m_Index].Skill4 = 4;
			break;
		}
		// Redraws slot 0 and all rank rows so that the new ranks appear immediately.
		SetDetailSkillSelected (0);
	}
}
