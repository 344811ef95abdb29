/*
 * Process-wide static game state with no instances. It holds audio toggles whose setters drive
 * AudioManager directly, and current selection indices. It holds per-stage, hero, summon, skill,
 * bag, treasure and mission preference tables with their starting values. Star and Diamond
 * broadcast a change event on every assignment. A plain gold field and a set of usage counters are
 * bumped by gameplay code, such as the house upgrade popup.
 */
using UnityEngine;

public class GameStatic  {
	
	public static string m_CountryCode = "EN";
	/// <summary>
	/// Assigning 1 starts music; any other value stops it. AudioManager.instance must already exist
	/// when this is set.
	/// </summary>
	public static int Music {
		get { return m_Music; }
		set { 
			m_Music = value; 
			
			if(m_Music == 1)
			{
				AudioManager.instance.PlayMusic();
			}
			else
			{
				AudioManager.instance.StopMusic();
			}
		}
	}
	
	/// <summary>
	/// The stored value is passed straight through as the Sfx channel volume.
	/// </summary>
	public static int Sound {
		get { return m_Sound; }
		set { m_Sound = value;

			AudioManager.instance.SetVolume(m_Sound, AudioManager.AudioChanel.Sfx);
		}
	}

	public static int m_StageSelected = 1;
	public static int m_StageModeSelected = 0;
	public static int m_HeroSelected = 0;
	public static int m_TreasureIndex = 0;

	/// <summary>
	/// These initializers bypass the property setters, so no AudioManager call happens until Music
	/// or Sound is assigned.
	/// </summary>
	private static int m_Music = 1;
    private static int m_Sound = 1;
    /// <summary>
    /// There are 30 entries, and each one's first argument equals its array index (0–29). Only
    /// stage 0 has 1 as its second argument. The fourth argument steps up in groups: 0, 12, 20, 40,
    /// 60.
    /// </summary>
    public static StagePrefs[] m_StagePrefs = new StagePrefs[] {
		new StagePrefs(0, 1, 0, 0), new StagePrefs(1, 0, 0, 0), new StagePrefs(2, 0, 0, 0), new StagePrefs(3, 0, 0, 0), 
		new StagePrefs(4, 0, 0, 0), new StagePrefs(5, 0, 0, 0), new StagePrefs(6, 0, 0, 0), new StagePrefs(7, 0, 0, 0),
		new StagePrefs(8, 0, 0, 0), new StagePrefs(9, 0, 0, 12), new StagePrefs(10, 0, 0, 12), new StagePrefs(11, 0, 0, 12),
		new StagePrefs(12, 0, 0, 12), new StagePrefs(13, 0, 0, 12), new StagePrefs(14, 0, 0, 12), new StagePrefs(15, 0, 0, 20),
		new StagePrefs(16, 0, 0, 20), new StagePrefs(17, 0, 0, 20), new StagePrefs(18, 0, 0, 20), new StagePrefs(19, 0, 0, 20),
		new StagePrefs(20, 0, 0, 40), new StagePrefs(21, 0, 0, 40), new StagePrefs(22, 0, 0, 40), new StagePrefs(23, 0, 0, 40),
		new StagePrefs(24, 0, 0, 60), new StagePrefs(25, 0, 0, 60), new StagePrefs(26, 0, 0, 60), new StagePrefs(27, 0, 0, 60),
		new StagePrefs(28, 0, 0, 60), new StagePrefs(29, 0, 0, 60)
		};
    /// <summary>
    /// Heroes are keyed by string ids, not by position. Only the first entry has nonzero second and
    /// third arguments.
    /// </summary>
    public static HeroPrefs[] m_HeroPrefs = new HeroPrefs[] {
		new HeroPrefs("90001", 1, 1, 1, 0, 0, 0), new HeroPrefs("90005", 0, 0, 1, 0, 0, 0), new HeroPrefs("90003", 0, 0, 1, 0, 0, 0), new HeroPrefs("90002", 0, 0, 1, 0, 0, 0),
		new HeroPrefs("90007", 0, 0, 1, 0, 0, 0)		
	};
	/// <summary>
	/// "62005" and "62005_1" are separate entries with identical numbers. The last entry has 0 as
	/// its third argument.
	/// </summary>
	public static SummonPrefs[] m_SummonPrefs = new SummonPrefs[] {
		new SummonPrefs("61001", 1, 75), new SummonPrefs("61002", 1, 100), new SummonPrefs("61003", 1, 125), new SummonPrefs("61004", 1, 180), 
		new SummonPrefs("61005", 1, 200), new SummonPrefs("62001", 1, 70), new SummonPrefs("62002", 1, 90), new SummonPrefs("62003", 1, 150),
		new SummonPrefs("62004", 1, 190), new SummonPrefs("62005", 1, 240), new SummonPrefs("62005_1", 1, 240), new SummonPrefs("61016", 1, 0)		
	};
	public static SkillPrefs[] m_SkillPrefs = new SkillPrefs[] {
		new SkillPrefs(1, 1), new SkillPrefs(0, 1), new SkillPrefs(0, 1), new SkillPrefs(1, 1)		
	};

    public static ItemBagPrefs[] m_ItemBagPrefs = new ItemBagPrefs[] {
		new ItemBagPrefs(0, 10), new ItemBagPrefs(1, 15), new ItemBagPrefs(2, 20), new ItemBagPrefs(3, 20),
		new ItemBagPrefs(4, 30), new ItemBagPrefs(5, 40)
	};
    /// <summary>
    /// After the first (0,0) entry, the second argument doubles each step, from 10 up to 10240.
    /// </summary>
    public static TreasurePrefs[] m_TreasurePrefs = new TreasurePrefs[] {
        new TreasurePrefs(0,0),new TreasurePrefs(5,10),new TreasurePrefs(10,20),new TreasurePrefs(15,40),new TreasurePrefs(20,80),new TreasurePrefs(30,160),new TreasurePrefs(45,320),new TreasurePrefs(60,640),new TreasurePrefs(75,1280),new TreasurePrefs(90,2560),new TreasurePrefs(120,5120),new TreasurePrefs(150,10240)
    };

    private static int m_Star;
    /// <summary>
    /// The setter fires OnStarChanged with null args even when the new value equals the old one.
    /// </summary>
    public static int Star {
        get
        {
            return m_Star;
        }
        set
        {
            m_Star = value;
            GameEventManager.TriggerEvent("OnStarChanged", null);
        }
    }

    private static int m_Diamond;
    /// <summary>
    /// Like Star, every assignment fires OnDiamondChanged with null args, including += from
    /// DiamondReward.
    /// </summary>
    public static int Diamond
    {
        get
        {
            return m_Diamond;
        }
        set
        {
            m_Diamond = value;
            GameEventManager.TriggerEvent("OnDiamondChanged", null);
        }
    }

    /// <summary>
    /// Unlike Star and Diamond, this is a bare field, so writes raise no event.
    /// </summary>
    public static int m_Gold;

    /// <summary>
    /// Every mission entry starts with argument 0.
    /// </summary>
    public static MissionPrefs[] m_MissionPrefs = new MissionPrefs[] {
        new MissionPrefs(0),new MissionPrefs(0),new MissionPrefs(0),new MissionPrefs(0),new MissionPrefs(0),new MissionPrefs(0),new MissionPrefs(0),new MissionPrefs(0),new MissionPrefs(0),new MissionPrefs(0),new MissionPrefs(0),new MissionPrefs(0),new MissionPrefs(0),new MissionPrefs(0),new MissionPrefs(0),new MissionPrefs(0),new MissionPrefs(0),new MissionPrefs(0),new MissionPrefs(0),new MissionPrefs(0),new MissionPrefs(0),new MissionPrefs(0),new MissionPrefs(0),new MissionPrefs(0),new MissionPrefs(0),new MissionPrefs(0),new MissionPrefs(0),new MissionPrefs(0),new MissionPrefs(0),new MissionPrefs(0),new MissionPrefs(0),new MissionPrefs(0),new MissionPrefs(0),new MissionPrefs(0),new MissionPrefs(0),new MissionPrefs(0),new MissionPrefs(0),new MissionPrefs(0),new MissionPrefs(0),new MissionPrefs(0),new MissionPrefs(0)
    };

    /// <summary>
    /// Usage counters start at 0 and are only incremented by callers. For example, HouseUpgrade
    /// bumps the human and orc tower counts.
    /// </summary>
    public static int m_CountEnemyKilled = 0;
    public static int m_CountStageNormalPassed = 0;
    public static int m_CountUpgradeHumanTower = 0;
    public static int m_CountUpgradeOrcTower = 0;
    public static int m_CountUpgradeLevelHero = 0;
    public static int m_CountUpgradeMaxTower = 0;
    public static int m_CountSpawnSummoner = 0;
    public static int m_CountSpawnSoldier = 0;
    public static int m_CountSpawnAllTeam = 0;
    public static int m_CountEnemyKillByHero = 0;
    public static int m_CountStageMediumPassed = 0;
    public static int m_CountStageHardPassed = 0;
    public static int m_CountFireHellUsed = 0;
    public static int m_CountHeroOfDie = 0;
    public static int m_CountEnemyKillByFireHell = 0;
    public static int m_CountBossKilled = 0;
    public static int m_CountRecoverHpSkillUsed = 0;
    public static int m_CountFreezeSkillUsed = 0;
    public static int m_CountSocialShare = 0;
    public static bool isRated = false;
    public static int countAds = 0;
}
