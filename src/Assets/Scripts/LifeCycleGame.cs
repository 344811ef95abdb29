/*
 * Keeps one persistent object that saves and restores the GameStatic progress fields through
 * PlayerPrefs. Awake keeps the first instance alive across scenes, then either writes an initial
 * save on a first run or loads the stored one; pausing or quitting the app saves again. Every key
 * name and every value goes through Xxtea.Encrypt before storage and Xxtea.Decrypt on load. The
 * array fields are stored per element as encrypted JSON via PlayerPrefsX.
 */
using System;
using UnityEngine;
public class LifeCycleGame : MonoBehaviour
{
	/// <summary>
	/// Set by the first Awake; later copies destroy themselves.
	/// </summary>
	public static LifeCycleGame Instance;
	private void Awake()
	{
		// Any later copy is destroyed and returns here, so saving and loading stay with the first
		// instance.
		if (Instance != null && Instance != this)
		{
			UnityEngine.Object.Destroy(base.gameObject);
			return;
		}
		Instance = this;
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
		// The FirstGame marker separates a first run from later ones. On a first run the current
		// GameStatic values become the starting save, and the marker is set only after SaveGame
		// returns, so this path reaches LoadGame only after a save has completed.
		if (!PlayerPrefs.HasKey("FirstGame"))
		{
			SaveGame();
			PlayerPrefs.SetInt("FirstGame", 1);
		}
		else
		{
			LoadGame();
		}
	}
	/// <summary>
	/// Saves when the app goes to the background (pauseStatus true) but not when it resumes.
	/// </summary>
	private void OnApplicationPause(bool pauseStatus)
	{
		if (pauseStatus)
		{
			SaveGame();
		}
	}
	/// <summary>
	/// Quitting also saves, so the last state is written even without a prior pause.
	/// </summary>
	private void OnApplicationQuit()
	{
		SaveGame();
	}
	/// <summary>
	/// Reads back every field SaveGame writes, using the same plaintext key names. Each key is
	/// encrypted again and must match the stored key string, so this relies on Xxtea.Encrypt giving
	/// the same output for the same input. Keep this list and SaveGame's list in step when adding a
	/// field.
	/// </summary>
	public void LoadGame()
	{
		// Integer fields are decrypted and then parsed: a saved TreasureIndex of 3 comes back as
		// "3" and then 3. Text that is not a decimal integer makes Convert.ToInt32 throw
		// FormatException, which stops the rest of the load.
		GameStatic.m_TreasureIndex = Convert.ToInt32(Xxtea.Decrypt(PlayerPrefs.GetString(Xxtea.Encrypt("TreasureIndex"))));
		GameStatic.m_HeroSelected = Convert.ToInt32(Xxtea.Decrypt(PlayerPrefs.GetString(Xxtea.Encrypt("HeroSelected"))));
		GameStatic.Diamond = Convert.ToInt32(Xxtea.Decrypt(PlayerPrefs.GetString(Xxtea.Encrypt("Diamond"))));
		GameStatic.Star = Convert.ToInt32(Xxtea.Decrypt(PlayerPrefs.GetString(Xxtea.Encrypt("Star"))));
		// Array fields: PlayerPrefsX returns one encrypted JSON string per element, and
		// JsonToObjectsArray rebuilds an array of the same length.
		GameStatic.m_StagePrefs = JsonToObjectsArray<StagePrefs>(PlayerPrefsX.GetStringArray(Xxtea.Encrypt("StagePrefs")));
		GameStatic.m_HeroPrefs = JsonToObjectsArray<HeroPrefs>(PlayerPrefsX.GetStringArray(Xxtea.Encrypt("HeroPrefs")));
		GameStatic.m_SummonPrefs = JsonToObjectsArray<SummonPrefs>(PlayerPrefsX.GetStringArray(Xxtea.Encrypt("SummonPrefs")));
		GameStatic.m_SkillPrefs = JsonToObjectsArray<SkillPrefs>(PlayerPrefsX.GetStringArray(Xxtea.Encrypt("SkillPrefs")));
		GameStatic.m_ItemBagPrefs = JsonToObjectsArray<ItemBagPrefs>(PlayerPrefsX.GetStringArray(Xxtea.Encrypt("ItemBagPrefs")));
		GameStatic.m_TreasurePrefs = JsonToObjectsArray<TreasurePrefs>(PlayerPrefsX.GetStringArray(Xxtea.Encrypt("TreasurePrefs")));
		GameStatic.m_MissionPrefs = JsonToObjectsArray<MissionPrefs>(PlayerPrefsX.GetStringArray(Xxtea.Encrypt("MissionPrefs")));
		GameStatic.m_CountEnemyKilled = Convert.ToInt32(Xxtea.Decrypt(PlayerPrefs.GetString(Xxtea.Encrypt("CountEnemyKilled"))));
		GameStatic.m_CountStageNormalPassed = Convert.ToInt32(Xxtea.Decrypt(PlayerPrefs.GetString(Xxtea.Encrypt("CountStageNormalPassed"))));
		GameStatic.m_CountUpgradeHumanTower = Convert.ToInt32(Xxtea.Decrypt(PlayerPrefs.GetString(Xxtea.Encrypt("CountUpgradeHumanTower"))));
		GameStatic.m_CountUpgradeOrcTower = Convert.ToInt32(Xxtea.Decrypt(PlayerPrefs.GetString(Xxtea.Encrypt("CountUpgradeOrcTower"))));
		GameStatic.m_CountUpgradeLevelHero = Convert.ToInt32(Xxtea.Decrypt(PlayerPrefs.GetString(Xxtea.Encrypt("CountUpgradeLevelHero"))));
		GameStatic.m_CountUpgradeMaxTower = Convert.ToInt32(Xxtea.Decrypt(PlayerPrefs.GetString(Xxtea.Encrypt("CountUpgradeMaxTower"))));
		GameStatic.m_CountSpawnSummoner = Convert.ToInt32(Xxtea.Decrypt(PlayerPrefs.GetString(Xxtea.Encrypt("CountSpawnSummoner"))));
		GameStatic.m_CountSpawnSoldier = Convert.ToInt32(Xxtea.Decrypt(PlayerPrefs.GetString(Xxtea.Encrypt("CountSpawnSoldier"))));
		GameStatic.m_CountSpawnAllTeam = Convert.ToInt32(Xxtea.Decrypt(PlayerPrefs.GetString(Xxtea.Encrypt("CountSpawnAllTeam"))));
		GameStatic.m_CountEnemyKillByHero = Convert.ToInt32(Xxtea.Decrypt(PlayerPrefs.GetString(Xxtea.Encrypt("CountEnemyKillByHero"))));
		GameStatic.m_CountStageMediumPassed = Convert.ToInt32(Xxtea.Decrypt(PlayerPrefs.GetString(Xxtea.Encrypt("CountStageMediumPassed"))));
		GameStatic.m_CountStageHardPassed = Convert.ToInt32(Xxtea.Decrypt(PlayerPrefs.GetString(Xxtea.Encrypt("CountStageHardPassed"))));
		GameStatic.m_CountFireHellUsed = Convert.ToInt32(Xxtea.Decrypt(PlayerPrefs.GetString(Xxtea.Encrypt("CountFireHellUsed"))));
		GameStatic.m_CountHeroOfDie = Convert.ToInt32(Xxtea.Decrypt(PlayerPrefs.GetString(Xxtea.Encrypt("CountHeroOfDie"))));
		GameStatic.m_CountEnemyKillByFireHell = Convert.ToInt32(Xxtea.Decrypt(PlayerPrefs.GetString(Xxtea.Encrypt("CountEnemyKillByFireHell"))));
		GameStatic.m_CountBossKilled = Convert.ToInt32(Xxtea.Decrypt(PlayerPrefs.GetString(Xxtea.Encrypt("CountBossKilled"))));
		GameStatic.m_CountRecoverHpSkillUsed = Convert.ToInt32(Xxtea.Decrypt(PlayerPrefs.GetString(Xxtea.Encrypt("CountRecoverHpSkillUsed"))));
		GameStatic.m_CountFreezeSkillUsed = Convert.ToInt32(Xxtea.Decrypt(PlayerPrefs.GetString(Xxtea.Encrypt("CountFreezeSkillUsed"))));
		GameStatic.m_CountSocialShare = Convert.ToInt32(Xxtea.Decrypt(PlayerPrefs.GetString(Xxtea.Encrypt("CountSocialShare"))));
		// Stored through bool.ToString as "True" or "False", which Convert.ToBoolean parses back.
		GameStatic.isRated = Convert.ToBoolean(Xxtea.Decrypt(PlayerPrefs.GetString(Xxtea.Encrypt("isRated"))));
	}
	/// <summary>
	/// Writes the same keys LoadGame reads. Each value becomes text through ToString, or JSON per
	/// array element, and is encrypted before PlayerPrefs stores it.
	/// </summary>
	public void SaveGame()
	{
		PlayerPrefs.SetString(Xxtea.Encrypt("TreasureIndex"), Xxtea.Encrypt(GameStatic.m_TreasureIndex.ToString()));
		PlayerPrefs.SetString(Xxtea.Encrypt("HeroSelected"), Xxtea.Encrypt(GameStatic.m_HeroSelected.ToString()));
		PlayerPrefs.SetString(Xxtea.Encrypt("Diamond"), Xxtea.Encrypt(GameStatic.Diamond.ToString()));
		PlayerPrefs.SetString(Xxtea.Encrypt("Star"), Xxtea.Encrypt(GameStatic.Star.ToString()));
		// Each GameStatic array must be non-null here, since ObjectsToJsonArray reads its Length.
		PlayerPrefsX.SetStringArray(Xxtea.Encrypt("StagePrefs"), ObjectsToJsonArray(GameStatic.m_StagePrefs));
		PlayerPrefsX.SetStringArray(Xxtea.Encrypt("HeroPrefs"), ObjectsToJsonArray(GameStatic.m_HeroPrefs));
		PlayerPrefsX.SetStringArray(Xxtea.Encrypt("SummonPrefs"), ObjectsToJsonArray(GameStatic.m_SummonPrefs));
		PlayerPrefsX.SetStringArray(Xxtea.Encrypt("SkillPrefs"), ObjectsToJsonArray(GameStatic.m_SkillPrefs));
		PlayerPrefsX.SetStringArray(Xxtea.Encrypt("ItemBagPrefs"), ObjectsToJsonArray(GameStatic.m_ItemBagPrefs));
		PlayerPrefsX.SetStringArray(Xxtea.Encrypt("TreasurePrefs"), ObjectsToJsonArray(GameStatic.m_TreasurePrefs));
		PlayerPrefsX.SetStringArray(Xxtea.Encrypt("MissionPrefs"), ObjectsToJsonArray(GameStatic.m_MissionPrefs));
		PlayerPrefs.SetString(Xxtea.Encrypt("CountEnemyKilled"), Xxtea.Encrypt(GameStatic.m_CountEnemyKilled.ToString()));
		PlayerPrefs.SetString(Xxtea.Encrypt("CountStageNormalPassed"), Xxtea.Encrypt(GameStatic.m_CountStageNormalPassed.ToString()));
		PlayerPrefs.SetString(Xxtea.Encrypt("CountUpgradeHumanTower"), Xxtea.Encrypt(GameStatic.m_CountUpgradeHumanTower.ToString()));
		PlayerPrefs.SetString(Xxtea.Encrypt("CountUpgradeOrcTower"), Xxtea.Encrypt(GameStatic.m_CountUpgradeOrcTower.ToString()));
		PlayerPrefs.SetString(Xxtea.Encrypt("CountUpgradeLevelHero"), Xxtea.Encrypt(GameStatic.m_CountUpgradeLevelHero.ToString()));
		PlayerPrefs.SetString(Xxtea.Encrypt("CountUpgradeMaxTower"), Xxtea.Encrypt(GameStatic.m_CountUpgradeMaxTower.ToString()));
		PlayerPrefs.SetString(Xxtea.Encrypt("CountSpawnSummoner"), Xxtea.Encrypt(GameStatic.m_CountSpawnSummoner.ToString()));
		PlayerPrefs.SetString(Xxtea.Encrypt("CountSpawnSoldier"), Xxtea.Encrypt(GameStatic.m_CountSpawnSoldier.ToString()));
		PlayerPrefs.SetString(Xxtea.Encrypt("CountSpawnAllTeam"), Xxtea.Encrypt(GameStatic.m_CountSpawnAllTeam.ToString()));
		PlayerPrefs.SetString(Xxtea.Encrypt("CountEnemyKillByHero"), Xxtea.Encrypt(GameStatic.m_CountEnemyKillByHero.ToString()));
		PlayerPrefs.SetString(Xxtea.Encrypt("CountStageMediumPassed"), Xxtea.Encrypt(GameStatic.m_CountStageMediumPassed.ToString()));
		PlayerPrefs.SetString(Xxtea.Encrypt("CountStageHardPassed"), Xxtea.Encrypt(GameStatic.m_CountStageHardPassed.ToString()));
		PlayerPrefs.SetString(Xxtea.Encrypt("CountFireHellUsed"), Xxtea.Encrypt(GameStatic.m_CountFireHellUsed.ToString()));
		PlayerPrefs.SetString(Xxtea.Encrypt("CountHeroOfDie"), Xxtea.Encrypt(GameStatic.m_CountHeroOfDie.ToString()));
		PlayerPrefs.SetString(Xxtea.Encrypt("CountEnemyKillByFireHell"), Xxtea.Encrypt(GameStatic.m_CountEnemyKillByFireHell.ToString()));
		PlayerPrefs.SetString(Xxtea.Encrypt("CountBossKilled"), Xxtea.Encrypt(GameStatic.m_CountBossKilled.ToString()));
		PlayerPrefs.SetString(Xxtea.Encrypt("CountRecoverHpSkillUsed"), Xxtea.Encrypt(GameStatic.m_CountRecoverHpSkillUsed.ToString()));
		PlayerPrefs.SetString(Xxtea.Encrypt("CountFreezeSkillUsed"), Xxtea.Encrypt(GameStatic.m_CountFreezeSkillUsed.ToString()));
		PlayerPrefs.SetString(Xxtea.Encrypt("CountSocialShare"), Xxtea.Encrypt(GameStatic.m_CountSocialShare.ToString()));
		PlayerPrefs.SetString(Xxtea.Encrypt("isRated"), Xxtea.Encrypt(GameStatic.isRated.ToString()));
	}
	/// <summary>
	/// Serializes one object with Unity's JsonUtility and encrypts the JSON text; JsonToObject
	/// below is its inverse.
	/// </summary>
	private string ObjectToJson(object serializableObject)
	{
		return Xxtea.Encrypt(UnityEngine.JsonUtility.ToJson(serializableObject));
	}
	/// <summary>
	/// Decrypts first, then parses the JSON into a new T.
	/// </summary>
	private T JsonToObject<T>(string serialized)
	{
		return UnityEngine.JsonUtility.FromJson<T>(Xxtea.Decrypt(serialized));
	}
	/// <summary>
	/// Maps each element through ObjectToJson, keeping order and length; three StagePrefs entries
	/// give three encrypted strings.
	/// </summary>
	private string[] ObjectsToJsonArray(object[] serializableObjects)
	{
		string[] array = new string[serializableObjects.Length];
		for (int i = 0; i < serializableObjects.Length; i++)
		{
			array[i] = ObjectToJson(serializableObjects[i]);
		}
		return array;
	}
	/// <summary>
	/// Inverse of ObjectsToJsonArray: element i of the result comes from string i.
	/// </summary>
	private T[] JsonToObjectsArray<T>(string[] serialized)
	{
		T[] array = new T[serialized.Length];
		for (int i = 0; i < serialized.Length; i++)
		{
			array[i] = JsonToObject<T>(serialized[i]);
		}
		return array;
	}
}
