/*
 * Runs one battle. Start reads the support-skill values, spawns the hero, loads the stage's level
 * data and seeds gold, house HP and the wave bar. It then starts two coroutines that release
 * monster waves and soldier groups on their timers, and places the boss at once. Each spawn is
 * added to listCampA (hero, soldiers, summons) or listCampB (monsters, boss), and FindTarget
 * searches these lists for the nearest live unit. The first OnGameWinLose event stops both
 * coroutines and opens the result dialog.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class GameController : MonoBehaviour
{
    public List<GameObject> listCampA = new List<GameObject>();
    public List<GameObject> listCampB = new List<GameObject>();
    public CameraDragMove scrCameraDragMove;
    public GameObject m_DialogTutorial;

    public int hp_recovery;
    public float time_step_hp_recovery;
    public int time_action_hp_recovery;
    public int mist_defense;
    public float mist_time_action;

    Level level;
    bool isLastWay;
    bool isGameWinLose;
    IEnumerator spawnWays;
    IEnumerator spawnSoldiers;

    void Start()
    {
        SetSupportValues();
        SpawnPlayer();
        // m_StageSelected is zero-based, so stage 0 is the one with the tutorial dialog.
        if (GameStatic.m_StageSelected == 0)
        {
            m_DialogTutorial.SetActive(true);
        }
        // The asset number is one more than the stage index; for example, index 2 loads
        // "level/level_3".
        TextAsset levelAsset = Resources.Load<TextAsset>("level/level_" + (GameStatic.m_StageSelected + 1));
        level = DataConnector.GetLevelById(levelAsset.text);

        UIController.Instance.Gold = level.default_gold;
        UIController.Instance.Hp = level.default_hp;
        UIController.Instance.SetWayProgressBar(0, level.group_monsters.Count);

        spawnWays = SpawnWays();
        StartCoroutine(spawnWays);
        spawnSoldiers = SpawnSoldiers();
        StartCoroutine(spawnSoldiers);
        // The boss does not wait for a timer; it is spawned as soon as both coroutines have
        // started.
        SpawnBoss(level.boss_id, scrCameraDragMove.scrTileObjects.bossPoint.position);
    }

    void SetSupportValues()
    {
        // Row for skill 1 at its saved level gives the recovery values; the row for skill 2 below
        // gives the mist values.
        SkillItem blessing = DataSkill.SkillDictionary[1][GameStatic.m_SkillPrefs[1].Level];
        hp_recovery = blessing.hp;
        time_step_hp_recovery = blessing.time_step;
        time_action_hp_recovery = blessing.time_action;
        SkillItem fog = DataSkill.SkillDictionary[2][GameStatic.m_SkillPrefs[2].Level];
        mist_defense = fog.defense;
        mist_time_action = fog.time_action;
    }

    void OnEnable()
    {
        // Subscribing only while enabled keeps a disabled controller from receiving the event.
        GameEventManager.StartListening("OnGameWinLose", OnGameWinLose);
    }

    void OnDisable()
    {
        GameEventManager.StopListening("OnGameWinLose", OnGameWinLose);
    }

    IEnumerator SpawnWays()
    {
        for (int i = 0; i < level.group_monsters.Count; i++)
        {
            // Each wait starts after the previous wave is released, so time spans of 5 and 10
            // release the second wave at 15 seconds.
            yield return new WaitForSeconds(level.group_monsters[i].time_span);
            foreach (string id in level.group_monsters[i].id_span)
            {
                // Each monster of the wave gets its own random camp B point.
                SpawnMonster(id, scrCameraDragMove.scrTileObjects.GetPointBByRandom().position);
            }
            // Updated after wave i is released, so after the last wave the bar shows Count of
            // Count.
            UIController.Instance.SetWayProgressBar(i + 1, level.group_monsters.Count);
        }
        // Set only after every wave has been released; CheckLastWay reports it.
        isLastWay = true;
        GameEventManager.TriggerEvent("OnLastWay", null);
    }

    GameObject SpawnMonster(string id, Vector3 position)
    {
        GameObject monster = GameSpawner.Instance.Create(Resources.Load<GameObject>("monster/" + id), position);
        monster.name = id;
        monster.GetComponent<EnemyEntity>().gameController = this;
        listCampB.Add(monster);
        return monster;
    }

    IEnumerator SpawnSoldiers()
    {
        foreach (GroupSoldiers group in level.group_soldiers)
        {
            // Soldier groups wait the same way: each time_span counts from the previous group.
            yield return new WaitForSeconds(group.time_span);
            foreach (KeyValuePair<string, List<Dictionary<int, string>>> soldiers in group.id_span)
            {
                foreach (Dictionary<int, string> point in soldiers.Value)
                {
                    // Each point holds x under key 0 and y under key 1 as invariant-culture
                    // strings, in the map's local space. TransformPoint turns them into a world
                    // position, so "1.5","-3.2" lands at the map origin plus (1.5, -3.2) for an
                    // unscaled, unrotated map.
                    Vector3 position = scrCameraDragMove.scrMapController.transform.TransformPoint(
                        float.Parse(point[0], CultureInfo.InvariantCulture), float.Parse(point[1], CultureInfo.InvariantCulture), 0f);
                    SpawnSoldier(soldiers.Key, position);
                }
            }
        }
    }

    void SpawnSoldier(string id, Vector3 position)
    {
        GameObject soldier = GameSpawner.Instance.Create(Resources.Load<GameObject>("soldier/" + id), position);
        soldier.name = id;
        soldier.GetComponent<SoldierEntity>().gameController = this;
        listCampA.Add(soldier);
    }

    void SpawnBoss(string id, Vector3 position)
    {
        GameObject boss = GameSpawner.Instance.Create(Resources.Load<GameObject>("boss/" + id), position);
        boss.name = id;
        boss.GetComponent<BossEntity>().gameController = this;
        listCampB.Add(boss);
    }

    public void SpawnSummon(string summonId)
    {
        SpawnClone(summonId, scrCameraDragMove.scrTileObjects.GetPointAByRandom().position);
    }

    public GameObject SpawnClone(string summonId, Vector3 pos)
    {
        return SpawnClone(Resources.Load<GameObject>("summon/" + summonId), pos);
    }

    public GameObject SpawnClone(GameObject prefab, Vector3 pos)
    {
        // A prefab without SummonEntity is still created and returned, but it is neither activated
        // nor added to listCampA.
        GameObject summon = GameSpawner.Instance.Create(prefab, pos);
        summon.name = prefab.name;
        SummonEntity entity = summon.GetComponent<SummonEntity>();
        if (entity == null)
            return summon;
        entity.gameController = this;
        summon.SetActive(true);
        listCampA.Add(summon);
        return summon;
    }

    public void SpawnSkeleton(string monsterId, Vector3 pos)
    {
        SpawnMonster(monsterId, pos);
    }

    public void SpawnPlayer()
    {
        // After the result, no new hero is spawned.
        if (isGameWinLose)
            return;
        string id = GameStatic.m_HeroPrefs[GameStatic.m_HeroSelected].Id;
        GameObject player = GameSpawner.Instance.Create(Resources.Load<GameObject>("hero/" + id), scrCameraDragMove.scrTileObjects.GetPointAByRandom().position);
        player.name = id;
        player.SetActive(true);
        listCampA.Add(player);
    }

    public bool CheckLastWay()
    {
        return isLastWay;
    }

    /// <summary>
    /// Returns the closest candidate by 2D distance, ignoring z. Null, destroyed and inactive
    /// candidates are skipped, and an empty or fully skipped list gives null.
    /// </summary>
    public GameObject FindTarget(GameObject self, List<GameObject> candidates)
    {
        GameObject nearest = null;
        float nearestDistance = float.MaxValue;
        foreach (GameObject candidate in candidates)
        {
            if (candidate == null || !candidate.activeInHierarchy)
                continue;
            float distance = Vector2.Distance(self.transform.position, candidate.transform.position);
            // Strict less-than keeps the earlier candidate on a tie.
            if (distance < nearestDistance)
            {
                nearestDistance = distance;
                nearest = candidate;
            }
        }
        return nearest;
    }

    public GameObject GetEnemyNearest(GameObject self, List<GameObject> candidates)
    {
        return FindTarget(self, candidates);
    }

    void OnGameWinLose(GameEventArgs arg0)
    {
        // Only the first win or lose event acts; repeats are ignored.
        if (isGameWinLose)
            return;
        isGameWinLose = true;
        // The stored enumerators are what let these exact coroutines be stopped.
        StopCoroutine(spawnWays);
        StopCoroutine(spawnSoldiers);
        UIController.Instance.StopRewardByTime();
        // The event's Boolean is passed on to choose the dialog's outcome.
        UIController.Instance.CreateDialogWinLose(arg0.Boolean);
    }
}
