/*
 * Scene HUD controller with one static Instance. It shows house HP, gold, diamonds, hero header
 * and level, wave progress, player health and skill icons. The setters of CurrentHouseHp, Hp and
 * Gold fire GameEventManager events, and the handlers subscribed in OnEnable redraw the tk2d
 * meshes and clipped bars. Start lays out the support and skill icons and begins gold income of 1
 * per second. House HP at or below zero raises OnGameWinLose with Boolean false. Player death
 * starts a 30-second cooldown that ends by respawning the player.
 */
using UnityEngine;
using DG.Tweening;
using System;

public class UIController : MonoBehaviour {

	/// <summary>
	/// Awake assigns this only while it is still null, so a later controller does not replace the
	/// first one.
	/// </summary>
	public static UIController Instance { get; set; }
	float m_CurrentHouseHp;
	int m_Hp;
	int m_Gold;
	/// <summary>
	/// Last Gold value seen by OnGoldChanged, used to measure how much Gold grew since the previous
	/// change.
	/// </summary>
	int m_GoldTemp;
	bool m_IsUiHouse;

	[HideInInspector]
	public string strEthos = "general";

	public GameObject m_DialogPause;
	public GameController scrGameController;
	public CameraDragMove scrCameraDragMove;
	public GameObject Navigation_Correct;
	public GameObject Navigation_Error;
	public GameObject Navigation_Anim;

	public tk2dSprite m_Hero_Header;
	public tk2dTextMesh m_Txt_Hero_Level;
	public tk2dClippedSprite m_Clip_House_Health;
	public tk2dTextMesh m_Text_Hp;
	public tk2dTextMesh m_Text_Gold;
	public tk2dTextMesh m_Text_Diamond;
	public tk2dTextMesh m_Text_Way_Monster;
	public tk2dUIScrollbar slider;
	public tk2dUIProgressBar progressBar;
	public tk2dClippedSprite m_Clip_Player_Health;

	public GameObject UI_Upgrade_House;
	public GameObject[] HumanIcons;
	public GameObject[] OrcIcons;
	public GameObject[] SupportIcons;
	public GameObject[] SkillIcons;

	/// <summary>
	/// X position for the next icon. Each shown icon moves it 0.9 further left, so icons sit at
	/// -0.5, -1.4, -2.3 and so on.
	/// </summary>
	float m_StartPositionX = -0.5f;
	public float CurrentHouseHp
	{
		get { return m_CurrentHouseHp; }
		set { 
			// The event fires on every assignment, even when the value is unchanged.
			m_CurrentHouseHp = value;
			GameEventManager.TriggerEvent("OnCurrentHouseHpChanged", null);
		}
	}

	public int Hp
	{
		get { return m_Hp; }
		set { 
			m_Hp = value;
			GameEventManager.TriggerEvent("OnHpChanged", null);
		}
	}

	public int Gold
	{
		get { return m_Gold; }
		set { 
			m_Gold = value;
			GameEventManager.TriggerEvent("OnGoldChanged", null);
		}
	}

	public void OnClickPause()
	{
		m_DialogPause.SetActive(true);
		// A timeScale of 0 halts scaled time, so the InvokeRepeating gold income and
		// default-update tweens stop while the dialog is up.
		Time.timeScale = 0;
	}

	void Awake ()
	{
		if(Instance == null)
			Instance = this;
	}

	// Use this for initialization
	void Start ()
	{
		// Assigning Diamond to itself leaves its value unchanged; its only effect is whatever the
		// Diamond setter does.
		GameStatic.Diamond = GameStatic.Diamond;

		AdsVideoController.RequestInterstitial();

		// xet gia tri Hero header + Level
		switch (GameStatic.m_HeroSelected) {
			case 0:
				m_Hero_Header.SetSprite ("90001_header");
				break;
			
			case 1:
				m_Hero_Header.SetSprite ("90005_header");
				break;
			
			case 2:
				m_Hero_Header.SetSprite ("90003_header");
				break;
			
			case 3:
				m_Hero_Header.SetSprite ("90002_header");
				break;
			
			case 4:
				m_Hero_Header.SetSprite ("90007_header");
				break;
			
			default:
				break;
		}
		m_Txt_Hero_Level.text = GameStatic.m_HeroPrefs[GameStatic.m_HeroSelected].Level.ToString ();
		m_Txt_Hero_Level.Commit ();

		// Runs once immediately and then every second, adding 1 Gold each time until
		// StopRewardByTime cancels it.
		InvokeRepeating ("RewardByTime", 0f, 1f);
		// SupportIcons is indexed in step with m_SkillPrefs, so it needs at least as many entries.
		for (int i = 0; i < GameStatic.m_SkillPrefs.Length; i++) {
			if (GameStatic.m_SkillPrefs [i].Unlock == 1) {
				SupportIcons [i].SetActive (true);
				SupportIcons [i].transform.localPosition = new Vector3 (m_StartPositionX, 0.55f, 0);
				m_StartPositionX -= 0.9f;
			}
		}

		// Hero skill icons continue leftward after the support icons. With two support icons
		// unlocked, Skill1 lands at -2.3.
		if (GameStatic.m_HeroPrefs [GameStatic.m_HeroSelected].Skill1 >= 1) {
			SkillIcons [0].SetActive (true);
			SkillIcons [0].transform.localPosition = new Vector3 (m_StartPositionX, 0.55f, 0);
			m_StartPositionX -= 0.9f;
		}
		if (GameStatic.m_HeroPrefs [GameStatic.m_HeroSelected].Skill2 >= 1) {
			SkillIcons [1].SetActive (true);
			SkillIcons [1].transform.localPosition = new Vector3 (m_StartPositionX, 0.55f, 0);
			m_StartPositionX -= 0.9f;
		}
		if (GameStatic.m_HeroPrefs [GameStatic.m_HeroSelected].Skill3 >= 1) {
			SkillIcons [2].SetActive (true);
			SkillIcons [2].transform.localPosition = new Vector3 (m_StartPositionX, 0.55f, 0);
			m_StartPositionX -= 0.9f;
		}
		if (GameStatic.m_HeroPrefs [GameStatic.m_HeroSelected].Skill4 >= 1) {
			SkillIcons [3].SetActive (true);
			SkillIcons [3].transform.localPosition = new Vector3 (m_StartPositionX, 0.55f, 0);
			m_StartPositionX -= 0.9f;
		}
	}

	void OnEnable()
	{
		// Every subscription here has a matching StopListening in OnDisable, so handlers stay
		// active only while the component is enabled.
		GameEventManager.StartListening("OnHpChanged", OnHpChanged);
		GameEventManager.StartListening("OnCurrentHouseHpChanged", OnCurrentHouseHpChanged);
		GameEventManager.StartListening("OnGoldChanged", OnGoldChanged);
		GameEventManager.StartListening("OnDiamondChanged", OnDiamondChanged);
		GameEventManager.StartListening("OnClickUpgradeHouse", OnClickUpgradeHouse);
		GameEventManager.StartListening("OnNavigation", OnNavigation);
		GameEventManager.StartListening("OnPlayerHpChanged", OnPlayerHpChanged);
	}

	void OnDisable()
	{
		GameEventManager.StopListening("OnHpChanged", OnHpChanged);
		GameEventManager.StopListening("OnCurrentHouseHpChanged", OnCurrentHouseHpChanged);
		GameEventManager.StopListening("OnGoldChanged", OnGoldChanged);
		GameEventManager.StopListening("OnDiamondChanged", OnDiamondChanged);
		GameEventManager.StopListening("OnClickUpgradeHouse", OnClickUpgradeHouse);
		GameEventManager.StopListening("OnNavigation", OnNavigation);
		GameEventManager.StopListening("OnPlayerHpChanged", OnPlayerHpChanged);
	}

	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			m_DialogPause.SetActive(true);
			Time.timeScale = 0;
		}
	}

	public void CreateDialogWinLose(bool isWinOrLose)
	{
		bool isRatePrompted = false;
		// The rating prompt is considered only while the game is unrated and only on a win. It
		// shows when the stage is above 2 and countAds is a multiple of 3, or when the stage is
		// exactly 4.
		if(GameStatic.isRated == false)
		{
		// < 3.stage ? stage == 4 ? -> show rate : -> khong hien rate else
			if ((GameStatic.m_StageSelected > 2 && GameStatic.countAds % 3 == 0) || GameStatic.m_StageSelected == 4)
			{
				if(isWinOrLose)
				{
					UniRate.Instance.PromptIfNetworkAvailable ();
					isRatePrompted = true;
				}
			}
		}		
		// The ad is skipped whenever the rating prompt showed. For example, at stage 3 with
		// countAds 6, a win prompts rating even though 6 is even, while a loss shows the ad.
		if (!isRatePrompted && GameStatic.m_StageSelected > 2 && GameStatic.countAds % 2 == 0) {
			AdsVideoController.ShowAdFull ();
		}
		// The counter advances on every win or loss, which rotates the mod-2 and mod-3 schedules
		// above.
		GameStatic.countAds ++;

		GameObject prefab = Resources.Load<GameObject>("ui/dialog/Dialog_WinLose");
		// The dialog is spawned as a child of this object at z 9; the game is saved after it is
		// created.
		GameObject dialog = GameSpawner.Instance.Create(prefab, new Vector3(0, 0, 9), gameObject.transform);
		dialog.GetComponent<Dialog_WinLose>().isWinOrLose = isWinOrLose;

		LifeCycleGame.Instance.SaveGame();
	}

	void OnPlayerHpChanged(GameEventArgs arg0)
	{
		if (arg0 != null)
		{
			// The clip X is -1 + current/max, with Float as current and Integer as max. For
			// example, 50/100 gives -0.5, which shows half the bar.
			m_Clip_Player_Health.ClipRect = new Rect(-1 + arg0.Float / arg0.Integer, 0f, 1, 1);
			// Run cooldown
			if (arg0.Float <= 0f)
			{				
				GameObject mask = m_Clip_Player_Health.transform.GetChild (0).gameObject;
				tk2dClippedSprite clip_cooldown = mask.GetComponent<tk2dClippedSprite> ();
				DOTween.To((value) => {
					clip_cooldown.ClipRect = new Rect(0f, value, 1, 1);
				}, 0, -1, 30f).SetEase (Ease.Linear)
					.OnStart(() => {
						clip_cooldown.ClipRect = new Rect(0f, 0, 1, 1);
						mask.SetActive(true);
					})
						.OnComplete(() => {
						clip_cooldown.ClipRect = new Rect(0f, -1, 1, 1);
						mask.SetActive(false);
						// Spawn player
						scrGameController.SpawnPlayer();
						scrCameraDragMove.ResetCamera();
					});
			}
		}
	}

	void OnNavigation(GameEventArgs arg0)
	{
		if(arg0 != null)
		{
			// Values other than 0, 1 and 2 spawn nothing.
			switch (arg0.Integer)
			{
			case 0: // Target unreachable
				GameSpawner.Instance.Create(Navigation_Error, arg0.Position);
				break;
			case 1: // Target reachable
				GameSpawner.Instance.Create(Navigation_Correct, arg0.Position);
				break;
			case 2: // Animation
				GameSpawner.Instance.Create(Navigation_Anim, arg0.Position);
				break;
			}
		}
	}

	public void OnClickUpgradeHouse (GameEventArgs arg0)
	{
		if(arg0 != null)
		{
			// A Boolean true only forces the flag to true, so that call takes the close branch. A
			// false or null argument just toggles.
			if(arg0.Boolean)
				m_IsUiHouse = arg0.Boolean;
		}

		if (!m_IsUiHouse)
		{
			m_IsUiHouse = true;
			// Opening passes arg0.Integer to HouseUpgrade.Open.
			UI_Upgrade_House.GetComponent<HouseUpgrade>().Open(arg0.Integer);
		}
		else
		{
			m_IsUiHouse = false;

			UI_Upgrade_House.GetComponent<HouseUpgrade>().Close();
		}
	}

	void OnHpChanged (GameEventArgs arg0) {
		
		// Setting CurrentHouseHp raises OnCurrentHouseHpChanged, so the bar redraws at full
		// whenever the maximum changes.
		CurrentHouseHp = Hp;
		m_Text_Hp.text = CurrentHouseHp + "/" + Hp.ToString();
		m_Text_Hp.Commit ();
	}

	void OnCurrentHouseHpChanged (GameEventArgs arg0)
	{
		// At or below zero the bar is fully clipped, the text reads 0/max, and a loss is raised.
		// This repeats on every assignment of a value at or below zero.
		if (CurrentHouseHp <= 0)
		{
			m_Clip_House_Health.ClipRect = new Rect(-1f, 0f, 1f, 1f);
			m_Text_Hp.text = "0/" + Hp.ToString();
			m_Text_Hp.Commit();
			GameEventManager.TriggerEvent ("OnGameWinLose", new GameEventArgs (){
				Boolean = false,
			});
		}
		else
		{
			// The float divided by the int gives a fraction; for example, 30/120 gives a clip X of
			// -0.75.
			m_Clip_House_Health.ClipRect = new Rect(-1 + CurrentHouseHp / Hp, 0f, 1, 1);
			m_Text_Hp.text = CurrentHouseHp + "/" + Hp.ToString();
			m_Text_Hp.Commit();
		}
	}

	void OnGoldChanged (GameEventArgs arg0)
	{
		// Only increases are added to the persistent GameStatic.m_Gold. For example, Gold going
		// from 10 to 15 adds 5, while spending down to 12 only resets the baseline.
		if (Gold > m_GoldTemp)
		{
			GameStatic.m_Gold += (Gold - m_GoldTemp);
			m_GoldTemp = Gold;
		}
		else
			m_GoldTemp = Gold;
		m_Text_Gold.text = Gold.ToString();
		m_Text_Gold.Commit();
	}

	void OnDiamondChanged (GameEventArgs arg0)
	{
		m_Text_Diamond.text = GameStatic.Diamond.ToString();
		m_Text_Diamond.Commit();
	}

	public void SetWayProgressBar(int currentWay, int totalWay)
	{
		float start = slider.Value;
		// The cast avoids integer division; for example, 3 of 10 waves gives 0.3.
		float end = (float)currentWay / totalWay;
		DOTween.To((value) => {
			slider.Value = value;
		}, start, end, 0.2f).SetEase(Ease.Linear).OnComplete(() => {
			// The wave text updates only when the 0.2-second tween completes.
			m_Text_Way_Monster.text = currentWay + "/" + totalWay;
			m_Text_Way_Monster.Commit();
		});
	}

	public void RewardByTime ()
	{
		Gold++;
	}

	public void StopRewardByTime ()
	{
		CancelInvoke ("RewardByTime");
	}

	/// <summary>
	/// House levels 0, 1, 2 and 3 show 0, 1, 3 and 5 of the five icons. Other levels or ethos
	/// strings leave the icons unchanged, and each array needs at least five entries.
	/// </summary>
	public void UnlockSummoner(string houseEthos, int houseLevel)
	{
		if (houseEthos == "human")
		{
			switch (houseLevel)
			{
			case 0:
				HumanIcons[0].SetActive(false);
				HumanIcons[1].SetActive(false);
				HumanIcons[2].SetActive(false);
				HumanIcons[3].SetActive(false);
				HumanIcons[4].SetActive(false);
				break;
			case 1:
				HumanIcons[0].SetActive(true);
				HumanIcons[1].SetActive(false);
				HumanIcons[2].SetActive(false);
				HumanIcons[3].SetActive(false);
				HumanIcons[4].SetActive(false);
				break;
			case 2:
				HumanIcons[0].SetActive(true);
				HumanIcons[1].SetActive(true);
				HumanIcons[2].SetActive(true);
				HumanIcons[3].SetActive(false);
				HumanIcons[4].SetActive(false);
				break;
			case 3:
				HumanIcons[0].SetActive(true);
				HumanIcons[1].SetActive(true);
				HumanIcons[2].SetActive(true);
				HumanIcons[3].SetActive(true);
				HumanIcons[4].SetActive(true);
				break;
			}
		}
		else if (houseEthos == "orc")
		{
			switch (houseLevel)
			{
			case 0:
				OrcIcons[0].SetActive(false);
				OrcIcons[1].SetActive(false);
				OrcIcons[2].SetActive(false);
				OrcIcons[3].SetActive(false);
				OrcIcons[4].SetActive(false);
				break;
			case 1:
				OrcIcons[0].SetActive(true);
				OrcIcons[1].SetActive(false);
				OrcIcons[2].SetActive(false);
				OrcIcons[3].SetActive(false);
				OrcIcons[4].SetActive(false);
				break;
			case 2:
				OrcIcons[0].SetActive(true);
				OrcIcons[1].SetActive(true);
				OrcIcons[2].SetActive(true);
				OrcIcons[3].SetActive(false);
				OrcIcons[4].SetActive(false);
				break;
			case 3:
				OrcIcons[0].SetActive(true);
				OrcIcons[1].SetActive(true);
				OrcIcons[2].SetActive(true);
				OrcIcons[3].SetActive(true);
				OrcIcons[4].SetActive(true);
				break;
			}
		}	
	}
}
