/*
 * Shows one mission or achievement row and lets the player claim its diamond reward. SetDetail
 * reads the static row at the given index in DataMissions.m_MissionsData and fills in the icon,
 * name, description, target and award text. It then turns the matching GameStatic counter into a
 * progress ratio and stores that ratio back on the shared row. The ratio drives the border sprite,
 * the progress text and the clipped progress bar. OnClickMissionTemplate later reads the same row
 * through the stored index, so SetDetail must run before a click can grant anything.
 */
using UnityEngine;

/// <summary>
/// One instance stands for one list entry; the index passed to SetDetail decides which row it
/// shows, and the same index is reused when the reward is claimed.
/// </summary>
public class UIMissionTemplate : MonoBehaviour 
{
	/// <summary>
	/// Owning dialog; only its OnClickExit is used here, and it receives the reward-granting
	/// callback.
	/// </summary>
	public Dialog_Achievement scrDialogAchievement;

	/// <summary>
	/// Gets the completed-mission sprite name once the progress ratio reaches 1; it is not changed
	/// in the incomplete branches.
	/// </summary>
	public tk2dSprite m_SpriteBorder;
	public tk2dSprite m_SpriteIcon;
	public tk2dTextMesh m_TxtNameMission;
	public tk2dTextMesh m_TxtDescMission;
	/// <summary>
	/// Holds the current count followed by "/", and is meant to sit beside m_TxtTarget so the pair
	/// reads like "30/" then "120".
	/// </summary>
	public tk2dTextMesh m_TxtProgress;
	public tk2dTextMesh m_TxtTarget;
	/// <summary>
	/// Progress bar. Its ClipRect x offset slides a full-width rect left so that only the ratio's
	/// share of the sprite stays visible.
	/// </summary>
	public tk2dClippedSprite m_ClipProgress;

	/// <summary>
	/// Shows the reward amount with an "x" prefix, the same value that OnClickMissionTemplate later
	/// adds to GameStatic.Diamond.
	/// </summary>
	public tk2dTextMesh m_TxtAward;

	/// <summary>
	/// Guards against granting the reward twice from one setup. SetDetail clears it, so the guard
	/// lasts only until the template is set up again.
	/// </summary>
	bool isReceived = false;
	/// <summary>
	/// Row index saved by SetDetail and read by OnClickMissionTemplate, both in
	/// DataMissions.m_MissionsData and in GameStatic.m_MissionPrefs.
	/// </summary>
	int m_Index;

	/// <summary>
	/// Fills every static field from the row first, then uses the switch to compute and draw
	/// progress. The index is used directly as an array index, so a value outside m_MissionsData
	/// throws before any progress logic runs.
	/// </summary>
	public void SetDetail(int index){
		// Reset before anything else so that a reused template can grant the reward again for its
		// new row.
		isReceived = false;
		m_Index = index;

		m_SpriteIcon.SetSprite (DataMissions.m_MissionsData [index].icon);
		m_TxtNameMission.text = DataMissions.m_MissionsData [index].name;
		// tk2dTextMesh rebuilds its mesh only on Commit, which is why each text assignment is
		// followed by a Commit call.
		m_TxtNameMission.Commit ();
		m_TxtDescMission.text = DataMissions.m_MissionsData [index].description;
		m_TxtDescMission.Commit ();
		m_TxtTarget.text = DataMissions.m_MissionsData [index].target.ToString ();
		m_TxtTarget.Commit ();
		// For an award of 20 this shows "x20".
		m_TxtAward.text = "x" + DataMissions.m_MissionsData [index].award.ToString ();
		m_TxtAward.Commit ();

		// Each index is tied to one GameStatic counter. Several indices read the same counter and
		// differ only in their target value from the data row.
		switch (index) {
		case 0:
			// Both operands are cast to float so the division keeps its fraction. With 30 kills
			// and a target of 120 the ratio is 0.25. A target of 0 with a positive count gives
			// positive infinity, which the next test treats as complete.
			DataMissions.m_MissionsData [index].progress = (float)GameStatic.m_CountEnemyKilled / (float)DataMissions.m_MissionsData [index].target;
			// At 1 or above the row is drawn as finished. The stored ratio is not clamped, so 150
			// kills against a target of 120 leaves 1.25 on the row.
			if (DataMissions.m_MissionsData [index].progress >= 1f) {
				m_SpriteBorder.SetSprite ("chengjiukuang3");
				// Shows the target rather than the real count, so any overshoot is hidden: 150
				// kills against a target of 120 reads "120/".
				m_TxtProgress.text = DataMissions.m_MissionsData [index].target + "/";
				m_TxtProgress.Commit ();
				// An offset of 0 leaves the whole bar visible.
				m_ClipProgress.ClipRect = new Rect (0, 0, 1f, 1f);
			} else {
				m_TxtProgress.text = GameStatic.m_CountEnemyKilled + "/";
				m_TxtProgress.Commit ();
				// With a ratio of 0.25 the rect spans x from -0.75 to 0.25, so only the first
				// quarter of the bar overlaps the sprite. A ratio of 0 moves it fully off the
				// sprite.
				m_ClipProgress.ClipRect = new Rect (-1f + DataMissions.m_MissionsData [index].progress, 0, 1f, 1f);
			}
			break;

		// Normal-stage pass count. Index 22 reads the same counter against its own target.
		case 1:
			DataMissions.m_MissionsData [index].progress = (float)GameStatic.m_CountStageNormalPassed / (float)DataMissions.m_MissionsData [index].target;
			if (DataMissions.m_MissionsData [index].progress >= 1f) {
				m_SpriteBorder.SetSprite ("chengjiukuang3");
				m_TxtProgress.text = DataMissions.m_MissionsData [index].target + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (0, 0, 1f, 1f);
			} else {
				m_TxtProgress.text = GameStatic.m_CountStageNormalPassed + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (-1f + DataMissions.m_MissionsData [index].progress, 0, 1f, 1f);
			}
			break;

		// Indices 2 and 3 follow the same pattern with separate human and orc tower upgrade
		// counters.
		case 2:
			DataMissions.m_MissionsData [index].progress = (float)GameStatic.m_CountUpgradeHumanTower / (float)DataMissions.m_MissionsData [index].target;
			if (DataMissions.m_MissionsData [index].progress >= 1f) {
				m_SpriteBorder.SetSprite ("chengjiukuang3");
				m_TxtProgress.text = DataMissions.m_MissionsData [index].target + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (0, 0, 1f, 1f);
			} else {
				m_TxtProgress.text = GameStatic.m_CountUpgradeHumanTower + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (-1f + DataMissions.m_MissionsData [index].progress, 0, 1f, 1f);
			}
			break;

		case 3:
			DataMissions.m_MissionsData [index].progress = (float)GameStatic.m_CountUpgradeOrcTower / (float)DataMissions.m_MissionsData [index].target;
			if (DataMissions.m_MissionsData [index].progress >= 1f) {
				m_SpriteBorder.SetSprite ("chengjiukuang3");
				m_TxtProgress.text = DataMissions.m_MissionsData [index].target + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (0, 0, 1f, 1f);
			} else {
				m_TxtProgress.text = GameStatic.m_CountUpgradeOrcTower + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (-1f + DataMissions.m_MissionsData [index].progress, 0, 1f, 1f);
			}
			break;

		// Hero level upgrade count. Indices 20 and 21 instead test individual hero levels.
		case 4:
			DataMissions.m_MissionsData [index].progress = (float)GameStatic.m_CountUpgradeLevelHero / (float)DataMissions.m_MissionsData [index].target;
			if (DataMissions.m_MissionsData [index].progress >= 1f) {
				m_SpriteBorder.SetSprite ("chengjiukuang3");
				m_TxtProgress.text = DataMissions.m_MissionsData [index].target + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (0, 0, 1f, 1f);
			} else {
				m_TxtProgress.text = GameStatic.m_CountUpgradeLevelHero + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (-1f + DataMissions.m_MissionsData [index].progress, 0, 1f, 1f);
			}
			break;

		// Same kill counter as index 0, so the two rows move together and finish at different
		// points only if their targets differ. Indices 12, 14 and 18 also use it.
		case 5:
			DataMissions.m_MissionsData [index].progress = (float)GameStatic.m_CountEnemyKilled / (float)DataMissions.m_MissionsData [index].target;
			if (DataMissions.m_MissionsData [index].progress >= 1f) {
				m_SpriteBorder.SetSprite ("chengjiukuang3");
				m_TxtProgress.text = DataMissions.m_MissionsData [index].target + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (0, 0, 1f, 1f);
			} else {
				m_TxtProgress.text = GameStatic.m_CountEnemyKilled + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (-1f + DataMissions.m_MissionsData [index].progress, 0, 1f, 1f);
			}
			break;

		// Max-tower upgrade count, which index 11 shares.
		case 6:
			DataMissions.m_MissionsData [index].progress = (float)GameStatic.m_CountUpgradeMaxTower / (float)DataMissions.m_MissionsData [index].target;
			if (DataMissions.m_MissionsData [index].progress >= 1f) {
				m_SpriteBorder.SetSprite ("chengjiukuang3");
				m_TxtProgress.text = DataMissions.m_MissionsData [index].target + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (0, 0, 1f, 1f);
			} else {
				m_TxtProgress.text = GameStatic.m_CountUpgradeMaxTower + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (-1f + DataMissions.m_MissionsData [index].progress, 0, 1f, 1f);
			}
			break;

		// Indices 7 to 10 all divide GameStatic.Star by their own targets. One star total can
		// therefore complete several of these rows at once, for example lower targets first.
		case 7:
			DataMissions.m_MissionsData [index].progress = (float)GameStatic.Star / (float)DataMissions.m_MissionsData [index].target;
			if (DataMissions.m_MissionsData [index].progress >= 1f) {
				m_SpriteBorder.SetSprite ("chengjiukuang3");
				m_TxtProgress.text = DataMissions.m_MissionsData [index].target + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (0, 0, 1f, 1f);
			} else {
				m_TxtProgress.text = GameStatic.Star + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (-1f + DataMissions.m_MissionsData [index].progress, 0, 1f, 1f);
			}
			break;

		case 8:
			DataMissions.m_MissionsData [index].progress = (float)GameStatic.Star / (float)DataMissions.m_MissionsData [index].target;
			if (DataMissions.m_MissionsData [index].progress >= 1f) {
				m_SpriteBorder.SetSprite ("chengjiukuang3");
				m_TxtProgress.text = DataMissions.m_MissionsData [index].target + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (0, 0, 1f, 1f);
			} else {
				m_TxtProgress.text = GameStatic.Star + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (-1f + DataMissions.m_MissionsData [index].progress, 0, 1f, 1f);
			}
			break;

		case 9:
			DataMissions.m_MissionsData [index].progress = (float)GameStatic.Star / (float)DataMissions.m_MissionsData [index].target;
			if (DataMissions.m_MissionsData [index].progress >= 1f) {
				m_SpriteBorder.SetSprite ("chengjiukuang3");
				m_TxtProgress.text = DataMissions.m_MissionsData [index].target + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (0, 0, 1f, 1f);
			} else {
				m_TxtProgress.text = GameStatic.Star + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (-1f + DataMissions.m_MissionsData [index].progress, 0, 1f, 1f);
			}
			break;

		case 10:
			DataMissions.m_MissionsData [index].progress = (float)GameStatic.Star / (float)DataMissions.m_MissionsData [index].target;
			if (DataMissions.m_MissionsData [index].progress >= 1f) {
				m_SpriteBorder.SetSprite ("chengjiukuang3");
				m_TxtProgress.text = DataMissions.m_MissionsData [index].target + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (0, 0, 1f, 1f);
			} else {
				m_TxtProgress.text = GameStatic.Star + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (-1f + DataMissions.m_MissionsData [index].progress, 0, 1f, 1f);
			}
			break;
		// Reads the same counter as index 6, so it completes whenever a count of that size reaches
		// this row's target.
		case 11:
			DataMissions.m_MissionsData [index].progress = (float)GameStatic.m_CountUpgradeMaxTower / (float)DataMissions.m_MissionsData [index].target;
			if (DataMissions.m_MissionsData [index].progress >= 1f) {
				m_SpriteBorder.SetSprite ("chengjiukuang3");
				m_TxtProgress.text = DataMissions.m_MissionsData [index].target + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (0, 0, 1f, 1f);
			} else {
				m_TxtProgress.text = GameStatic.m_CountUpgradeMaxTower + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (-1f + DataMissions.m_MissionsData [index].progress, 0, 1f, 1f);
			}
			break;
		case 12:
			DataMissions.m_MissionsData [index].progress = (float)GameStatic.m_CountEnemyKilled / (float)DataMissions.m_MissionsData [index].target;
			if (DataMissions.m_MissionsData [index].progress >= 1f) {
				m_SpriteBorder.SetSprite ("chengjiukuang3");
				m_TxtProgress.text = DataMissions.m_MissionsData [index].target + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (0, 0, 1f, 1f);
			} else {
				m_TxtProgress.text = GameStatic.m_CountEnemyKilled + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (-1f + DataMissions.m_MissionsData [index].progress, 0, 1f, 1f);
			}
			break;
		// Summoner spawn count, also read by index 28.
		case 13:
			DataMissions.m_MissionsData [index].progress = (float)GameStatic.m_CountSpawnSummoner / (float)DataMissions.m_MissionsData [index].target;
			if (DataMissions.m_MissionsData [index].progress >= 1f) {
				m_SpriteBorder.SetSprite ("chengjiukuang3");
				m_TxtProgress.text = DataMissions.m_MissionsData [index].target + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (0, 0, 1f, 1f);
			} else {
				m_TxtProgress.text = GameStatic.m_CountSpawnSummoner + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (-1f + DataMissions.m_MissionsData [index].progress, 0, 1f, 1f);
			}
			break;
		case 14:
			DataMissions.m_MissionsData [index].progress = (float)GameStatic.m_CountEnemyKilled / (float)DataMissions.m_MissionsData [index].target;
			if (DataMissions.m_MissionsData [index].progress >= 1f) {
				m_SpriteBorder.SetSprite ("chengjiukuang3");
				m_TxtProgress.text = DataMissions.m_MissionsData [index].target + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (0, 0, 1f, 1f);
			} else {
				m_TxtProgress.text = GameStatic.m_CountEnemyKilled + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (-1f + DataMissions.m_MissionsData [index].progress, 0, 1f, 1f);
			}
			break;
		// Soldier spawn count; index 16 below reads a separate all-team spawn counter.
		case 15:
			DataMissions.m_MissionsData [index].progress = (float)GameStatic.m_CountSpawnSoldier / (float)DataMissions.m_MissionsData [index].target;
			if (DataMissions.m_MissionsData [index].progress >= 1f) {
				m_SpriteBorder.SetSprite ("chengjiukuang3");
				m_TxtProgress.text = DataMissions.m_MissionsData [index].target + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (0, 0, 1f, 1f);
			} else {
				m_TxtProgress.text = GameStatic.m_CountSpawnSoldier + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (-1f + DataMissions.m_MissionsData [index].progress, 0, 1f, 1f);
			}
			break;
		case 16:
			DataMissions.m_MissionsData [index].progress = (float)GameStatic.m_CountSpawnAllTeam / (float)DataMissions.m_MissionsData [index].target;
			if (DataMissions.m_MissionsData [index].progress >= 1f) {
				m_SpriteBorder.SetSprite ("chengjiukuang3");
				m_TxtProgress.text = DataMissions.m_MissionsData [index].target + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (0, 0, 1f, 1f);
			} else {
				m_TxtProgress.text = GameStatic.m_CountSpawnAllTeam + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (-1f + DataMissions.m_MissionsData [index].progress, 0, 1f, 1f);
			}
			break;
		// Compares the value of GameStatic.m_Gold at the time of the call with the target, in the
		// same way as the counters.
		case 17:
			DataMissions.m_MissionsData [index].progress = (float)GameStatic.m_Gold / (float)DataMissions.m_MissionsData [index].target;
			if (DataMissions.m_MissionsData [index].progress >= 1f) {
				m_SpriteBorder.SetSprite ("chengjiukuang3");
				m_TxtProgress.text = DataMissions.m_MissionsData [index].target + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (0, 0, 1f, 1f);
			} else {
				m_TxtProgress.text = GameStatic.m_Gold + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (-1f + DataMissions.m_MissionsData [index].progress, 0, 1f, 1f);
			}
			break;
		case 18:
			DataMissions.m_MissionsData [index].progress = (float)GameStatic.m_CountEnemyKilled / (float)DataMissions.m_MissionsData [index].target;
			if (DataMissions.m_MissionsData [index].progress >= 1f) {
				m_SpriteBorder.SetSprite ("chengjiukuang3");
				m_TxtProgress.text = DataMissions.m_MissionsData [index].target + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (0, 0, 1f, 1f);
			} else {
				m_TxtProgress.text = GameStatic.m_CountEnemyKilled + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (-1f + DataMissions.m_MissionsData [index].progress, 0, 1f, 1f);
			}
			break;
		// No progress is computed and no visuals change. The row's stored progress keeps whatever
		// value it already had, and that value still decides whether a click grants the reward.
		case 19:
			break;
		// Pass/fail check: the loop stops at the first hero at level 5 or higher and sets progress
		// to 1. If no hero qualifies, the last hero checked leaves it at 0. An empty m_HeroPrefs
		// leaves the stored progress unchanged.
		case 20:
			for (int i = 0; i < GameStatic.m_HeroPrefs.Length; i++) {
				if (GameStatic.m_HeroPrefs [i].Level >= 5) {
					DataMissions.m_MissionsData [index].progress = 1f;
					break;
				} else {
					// Rewritten for each hero that falls short, so only a later qualifying hero,
					// through the break above, can leave a final 1.
					DataMissions.m_MissionsData [index].progress = 0f;
				}
			}
			// Only the completed state is drawn here, with the target as the shown count and a
			// full bar. Otherwise the border, progress text and bar stay as they were.
			if (DataMissions.m_MissionsData [index].progress >= 1f) {
				m_SpriteBorder.SetSprite ("chengjiukuang3");
				m_TxtProgress.text = DataMissions.m_MissionsData [index].target + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (0, 0, 1f, 1f);
			}
			break;
		// Same all-or-nothing check as index 20, with level 10 as the threshold.
		case 21:
			for (int i = 0; i < GameStatic.m_HeroPrefs.Length; i++) {
				if (GameStatic.m_HeroPrefs [i].Level >= 10) {
					DataMissions.m_MissionsData [index].progress = 1f;
					break;
				} else {
					DataMissions.m_MissionsData [index].progress = 0f;
				}
			}
			if (DataMissions.m_MissionsData [index].progress >= 1f) {
				m_SpriteBorder.SetSprite ("chengjiukuang3");
				m_TxtProgress.text = DataMissions.m_MissionsData [index].target + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (0, 0, 1f, 1f);
			}
			break;
		// Same counter as index 1; the shown ratio differs only through this row's target.
		case 22:
			DataMissions.m_MissionsData [index].progress = (float)GameStatic.m_CountStageNormalPassed / (float)DataMissions.m_MissionsData [index].target;
			if (DataMissions.m_MissionsData [index].progress >= 1f) {
				m_SpriteBorder.SetSprite ("chengjiukuang3");
				m_TxtProgress.text = DataMissions.m_MissionsData [index].target + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (0, 0, 1f, 1f);
			} else {
				m_TxtProgress.text = GameStatic.m_CountStageNormalPassed + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (-1f + DataMissions.m_MissionsData [index].progress, 0, 1f, 1f);
			}
			break;
		// Indices 23 and 24 track medium and hard stage passes with their own counters.
		case 23:
			DataMissions.m_MissionsData [index].progress = (float)GameStatic.m_CountStageMediumPassed / (float)DataMissions.m_MissionsData [index].target;
			if (DataMissions.m_MissionsData [index].progress >= 1f) {
				m_SpriteBorder.SetSprite ("chengjiukuang3");
				m_TxtProgress.text = DataMissions.m_MissionsData [index].target + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (0, 0, 1f, 1f);
			} else {
				m_TxtProgress.text = GameStatic.m_CountStageMediumPassed + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (-1f + DataMissions.m_MissionsData [index].progress, 0, 1f, 1f);
			}
			break;
		case 24:
			DataMissions.m_MissionsData [index].progress = (float)GameStatic.m_CountStageHardPassed / (float)DataMissions.m_MissionsData [index].target;
			if (DataMissions.m_MissionsData [index].progress >= 1f) {
				m_SpriteBorder.SetSprite ("chengjiukuang3");
				m_TxtProgress.text = DataMissions.m_MissionsData [index].target + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (0, 0, 1f, 1f);
			} else {
				m_TxtProgress.text = GameStatic.m_CountStageHardPassed + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (-1f + DataMissions.m_MissionsData [index].progress, 0, 1f, 1f);
			}
			break;
		// Counts uses of the fire skill, while index 27 counts enemies killed by it.
		case 25:
			DataMissions.m_MissionsData [index].progress = (float)GameStatic.m_CountFireHellUsed / (float)DataMissions.m_MissionsData [index].target;
			if (DataMissions.m_MissionsData [index].progress >= 1f) {
				m_SpriteBorder.SetSprite ("chengjiukuang3");
				m_TxtProgress.text = DataMissions.m_MissionsData [index].target + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (0, 0, 1f, 1f);
			} else {
				m_TxtProgress.text = GameStatic.m_CountFireHellUsed + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (-1f + DataMissions.m_MissionsData [index].progress, 0, 1f, 1f);
			}
			break;
		// Counter of hero deaths, turned into a ratio like the others.
		case 26:
			DataMissions.m_MissionsData [index].progress = (float)GameStatic.m_CountHeroOfDie / (float)DataMissions.m_MissionsData [index].target;
			if (DataMissions.m_MissionsData [index].progress >= 1f) {
				m_SpriteBorder.SetSprite ("chengjiukuang3");
				m_TxtProgress.text = DataMissions.m_MissionsData [index].target + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (0, 0, 1f, 1f);
			} else {
				m_TxtProgress.text = GameStatic.m_CountHeroOfDie + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (-1f + DataMissions.m_MissionsData [index].progress, 0, 1f, 1f);
			}
			break;
		case 27:
			DataMissions.m_MissionsData [index].progress = (float)GameStatic.m_CountEnemyKillByFireHell / (float)DataMissions.m_MissionsData [index].target;
			if (DataMissions.m_MissionsData [index].progress >= 1f) {
				m_SpriteBorder.SetSprite ("chengjiukuang3");
				m_TxtProgress.text = DataMissions.m_MissionsData [index].target + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (0, 0, 1f, 1f);
			} else {
				m_TxtProgress.text = GameStatic.m_CountEnemyKillByFireHell + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (-1f + DataMissions.m_MissionsData [index].progress, 0, 1f, 1f);
			}
			break;
		case 28:
			DataMissions.m_MissionsData [index].progress = (float)GameStatic.m_CountSpawnSummoner / (float)DataMissions.m_MissionsData [index].target;
			if (DataMissions.m_MissionsData [index].progress >= 1f) {
				m_SpriteBorder.SetSprite ("chengjiukuang3");
				m_TxtProgress.text = DataMissions.m_MissionsData [index].target + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (0, 0, 1f, 1f);
			} else {
				m_TxtProgress.text = GameStatic.m_CountSpawnSummoner + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (-1f + DataMissions.m_MissionsData [index].progress, 0, 1f, 1f);
			}
			break;
		// Boss kill count; at 1 or above the bar is full and the shown count is capped at the
		// target.
		case 29:
			DataMissions.m_MissionsData [index].progress = (float)GameStatic.m_CountBossKilled / (float)DataMissions.m_MissionsData [index].target;
			if (DataMissions.m_MissionsData [index].progress >= 1f) {
				m_SpriteBorder.SetSprite ("chengjiukuang3");
				m_TxtProgress.text = DataMissions.m_MissionsData [index].target + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (0, 0, 1f, 1f);
			} else {
				m_TxtProgress.text = GameStatic.m_CountBossKilled + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (-1f + DataMissions.m_MissionsData [index].progress, 0, 1f, 1f);
			}
			break;
		// Indices 30 to 33 all read the recover-HP skill counter, so each use moves all four rows
		// at once.
		case 30:
			DataMissions.m_MissionsData [index].progress = (float)GameStatic.m_CountRecoverHpSkillUsed / (float)DataMissions.m_MissionsData [index].target;
			if (DataMissions.m_MissionsData [index].progress >= 1f) {
				m_SpriteBorder.SetSprite ("chengjiukuang3");
				m_TxtProgress.text = DataMissions.m_MissionsData [index].target + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (0, 0, 1f, 1f);
			} else {
				m_TxtProgress.text = GameStatic.m_CountRecoverHpSkillUsed + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (-1f + DataMissions.m_MissionsData [index].progress, 0, 1f, 1f);
			}
			break;
		case 31:
			DataMissions.m_MissionsData [index].progress = (float)GameStatic.m_CountRecoverHpSkillUsed / (float)DataMissions.m_MissionsData [index].target;
			if (DataMissions.m_MissionsData [index].progress >= 1f) {
				m_SpriteBorder.SetSprite ("chengjiukuang3");
				m_TxtProgress.text = DataMissions.m_MissionsData [index].target + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (0, 0, 1f, 1f);
			} else {
				m_TxtProgress.text = GameStatic.m_CountRecoverHpSkillUsed + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (-1f + DataMissions.m_MissionsData [index].progress, 0, 1f, 1f);
			}
			break;
		case 32:
			DataMissions.m_MissionsData [index].progress = (float)GameStatic.m_CountRecoverHpSkillUsed / (float)DataMissions.m_MissionsData [index].target;
			if (DataMissions.m_MissionsData [index].progress >= 1f) {
				m_SpriteBorder.SetSprite ("chengjiukuang3");
				m_TxtProgress.text = DataMissions.m_MissionsData [index].target + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (0, 0, 1f, 1f);
			} else {
				m_TxtProgress.text = GameStatic.m_CountRecoverHpSkillUsed + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (-1f + DataMissions.m_MissionsData [index].progress, 0, 1f, 1f);
			}
			break;
		case 33:
			DataMissions.m_MissionsData [index].progress = (float)GameStatic.m_CountRecoverHpSkillUsed / (float)DataMissions.m_MissionsData [index].target;
			if (DataMissions.m_MissionsData [index].progress >= 1f) {
				m_SpriteBorder.SetSprite ("chengjiukuang3");
				m_TxtProgress.text = DataMissions.m_MissionsData [index].target + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (0, 0, 1f, 1f);
			} else {
				m_TxtProgress.text = GameStatic.m_CountRecoverHpSkillUsed + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (-1f + DataMissions.m_MissionsData [index].progress, 0, 1f, 1f);
			}
			break;
		// Indices 34 to 37 share the freeze skill counter in the same way.
		case 34:
			DataMissions.m_MissionsData [index].progress = (float)GameStatic.m_CountFreezeSkillUsed / (float)DataMissions.m_MissionsData [index].target;
			if (DataMissions.m_MissionsData [index].progress >= 1f) {
				m_SpriteBorder.SetSprite ("chengjiukuang3");
				m_TxtProgress.text = DataMissions.m_MissionsData [index].target + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (0, 0, 1f, 1f);
			} else {
				m_TxtProgress.text = GameStatic.m_CountFreezeSkillUsed + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (-1f + DataMissions.m_MissionsData [index].progress, 0, 1f, 1f);
			}
			break;
		case 35:
			DataMissions.m_MissionsData [index].progress = (float)GameStatic.m_CountFreezeSkillUsed / (float)DataMissions.m_MissionsData [index].target;
			if (DataMissions.m_MissionsData [index].progress >= 1f) {
				m_SpriteBorder.SetSprite ("chengjiukuang3");
				m_TxtProgress.text = DataMissions.m_MissionsData [index].target + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (0, 0, 1f, 1f);
			} else {
				m_TxtProgress.text = GameStatic.m_CountFreezeSkillUsed + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (-1f + DataMissions.m_MissionsData [index].progress, 0, 1f, 1f);
			}
			break;
		case 36:
			DataMissions.m_MissionsData [index].progress = (float)GameStatic.m_CountFreezeSkillUsed / (float)DataMissions.m_MissionsData [index].target;
			if (DataMissions.m_MissionsData [index].progress >= 1f) {
				m_SpriteBorder.SetSprite ("chengjiukuang3");
				m_TxtProgress.text = DataMissions.m_MissionsData [index].target + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (0, 0, 1f, 1f);
			} else {
				m_TxtProgress.text = GameStatic.m_CountFreezeSkillUsed + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (-1f + DataMissions.m_MissionsData [index].progress, 0, 1f, 1f);
			}
			break;
		case 37:
			DataMissions.m_MissionsData [index].progress = (float)GameStatic.m_CountFreezeSkillUsed / (float)DataMissions.m_MissionsData [index].target;
			if (DataMissions.m_MissionsData [index].progress >= 1f) {
				m_SpriteBorder.SetSprite ("chengjiukuang3");
				m_TxtProgress.text = DataMissions.m_MissionsData [index].target + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (0, 0, 1f, 1f);
			} else {
				m_TxtProgress.text = GameStatic.m_CountFreezeSkillUsed + "/";
				m_TxtProgress.Commit ();
				m_ClipProgress.ClipRect = new Rect (-1f + DataMissions.m_MissionsData [index].progress, 0, 1f, 1f);
			}
			break;
		// Index 38 and any index not listed leave progress and visuals untouched, just like index
		// 19.
		case 38:
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Handles a tap on the row. It does nothing unless the stored ratio, written by the last
	/// SetDetail call, has reached 1.
	/// </summary>
	public void OnClickMissionTemplate(){
		// Reads the shared data row rather than a local copy. A ratio of 1.25 from an overshoot
		// still passes this test.
		if(DataMissions.m_MissionsData [m_Index].progress >= 1f){
			// The reward logic is handed to the dialog's OnClickExit as a callback, so it runs
			// only when and if that method calls it.
			scrDialogAchievement.OnClickExit (delegate() {
				// The check happens inside the callback, so repeated taps before or after it fires
				// grant at most one reward per SetDetail.
				if(false == isReceived){
					isReceived = true;

					// Loads the award dialog prefab from a Resources path and creates a new
					// instance of it on each grant.
					GameObject dialogAward = Instantiate(Resources.Load<GameObject>("ui/dialog/Dialog_UI_Award"));
					// Centres the new dialog on the main camera's x and y with z set to 0, so it
					// appears in view wherever the camera is.
					dialogAward.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 0);
					Dialog_Award scrDialogAward = dialogAward.GetComponent<Dialog_Award>();
					// Marks the mission complete in the saved mission entry with the same index;
					// this method does not read that flag back.
					GameStatic.m_MissionPrefs[m_Index].complete = 1;
					// Credits the row's award to the diamond total; it is the same number shown
					// earlier as "x" plus the award.
					GameStatic.Diamond += DataMissions.m_MissionsData[m_Index].award;
					// Shows the amount just added with the gem icon name.
					scrDialogAward.SetAward("ico_gem",DataMissions.m_MissionsData[m_Index].award);
				}
			});
		}
	}

}
