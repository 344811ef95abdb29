/*
 * Runs one summoned unit of camp A. OnEnable loads its stats from the summon data for its level,
 * and a coroutine looks for a target in the controller's camp B list every 0.25 s. Update moves
 * the unit through the Searching, Chasing and Attacking states with the PolyNavAgent, and it does
 * nothing while a Spine animation runs. An attack only starts an animation chosen by weighted
 * chance for its id; the Spine "event" then passes that animation's name to the IAttack component.
 * Incoming hits are reduced by def, update a clipped health bar and call Die at zero. Buff methods
 * run timed coroutines that save stats and restore them later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;
using System;

public class SummonEntity : MonoBehaviour, IHealth, IEffect, IDeath
{
    /// <summary>
    /// Raised by Die after the unit has been taken out of gameController.listCampA.
    /// </summary>
    public event EventHandler OnKilled;
    /// <summary>
    /// Raised by Die, after OnKilled, only when id is "62005_1".
    /// </summary>
    public event EventHandler OnCloneKilled;
    /// <summary>
    /// FindTarget sets Searching and Chasing, Update sets Attacking, and OnTargetDeath sets Idle.
    /// </summary>
    State currentState;
    // Action Event
    #region Action Event
    public enum State
    {
        Searching,
        Idle,
        Chasing,
        Attacking
    }
    #endregion ActionEvent
    // Prefabs
    #region Prefabs
    [Header("___Prefabs___")]
    public GameObject bullet;
    public GameObject effect;
    #endregion Prefabs
    // Components
    #region Components
    [Header("___Components___")]
    public tk2dClippedSprite clipHealth;
    public Spine.Unity.SkeletonAnimation skeletonAnimation;
    /// <summary>
    /// The row picked by MappingData for the current summon level.
    /// </summary>
    SummonItem summonDatabase;
    PolyNavAgent navAgent;
    public GameController gameController;
    EnemyEntity enemy;
    BossEntity boss;
    /// <summary>
    /// Set when something is first found within atkRange while chasing.
    /// </summary>
    public IHealth healthTarget;
    IAttack attack;
    /// <summary>
    /// Holds the current target's OnKilled subscription; it is removed when the target goes beyond
    /// atkSearch and in OnDestroy.
    /// </summary>
    IDeath death;
    #endregion Components
    // Others
    #region Others
    [Header("___Others___")]
    public Transform center;
    public GameObject healthBar;
    public GameObject target;
    LayerMask ignoreLayerMask;
    SpawnPool spawnPool;
    #endregion Others
    // Basic
    #region Basic
    [Header("___Properties___")]
    public string id;
    /// <summary>
    /// Picks which attack table Attack uses for id "62005".
    /// </summary>
    public bool isCloneSummoner = false;
    /// <summary>
    /// Set by the Spine Start callback and cleared by Complete; Update returns early while it is
    /// true.
    /// </summary>
    bool isAnimationPlay = false;
    bool isGameWinLose = false;
    /// <summary>
    /// True once something has been found within atkRange; while it is set, FindTarget does not
    /// replace the target.
    /// </summary>
    bool hasTarget = false;
    bool dead = false;
    /// <summary>
    /// Time gathered in the Attacking state; Attack fires when it passes atkInterval.
    /// </summary>
    float timeUpdate;
    /// <summary>
    /// Float current health, compared against the int maximum hp.
    /// </summary>
    float currentHp;
    public int hp;
    public int atkMin;
    public int atkMax;
    public int def;
    public float atkRange;
    public float atkSearch;
    public float moveSpeed;
    public float atkInterval;
    /// <summary>
    /// Walks GameStatic.m_SummonPrefs on every read to find the entry whose id matches the
    /// GameObject name, and gives null if there is none.
    /// </summary>
    public SummonPrefs summonPrefs
    {
        get
        {
            foreach (SummonPrefs summonPref in GameStatic.m_SummonPrefs)
            {
                if (summonPref.id == gameObject.name)
                {
                    return summonPref;
                }
            }
            return null;
        }
    }
    #endregion Attribute
    // Skill
    #region Skill
    GameObject wrathup_resource;
    GameObject wrathup;
    int m_AtkMin_save;
    int m_AtkMax_save;
    IEnumerator wrathup_IEnumerator;

    GameObject speedup_resource;
    GameObject speedup;
    float m_AttackInterval_save;
    IEnumerator speedup_IEnumerator;

    IEnumerator hprecovery_IEnumerator;
    GameObject hprecovery_resource;
    GameObject hprecovery;

    int m_Def_save;
    /// <summary>
    /// Number of Mist calls still running; the last one to finish restores m_Def_save.
    /// </summary>
    int m_MistCount;
    #endregion Skill
    /// <summary>
    /// Indexes the summon list for this name by the saved level, so level 2 takes the third row,
    /// and copies its stats. It also refills currentHp, and since OnEnable calls it, each enable
    /// starts at full health. A missing prefs entry gives null here and makes the .level read
    /// throw.
    /// </summary>
    void MappingData()
    {
        List<SummonItem> summonItems = DataConnector.GetSummonById(name);
        summonDatabase = summonItems[summonPrefs.level];
        hp = summonDatabase.hp;
        atkMin = summonDatabase.attack_min;
        atkMax = summonDatabase.attack_max;
        def = summonDatabase.defense;
        atkRange = summonDatabase.attack_area;
        atkSearch = summonDatabase.attack_search;
        moveSpeed = summonDatabase.move_speed;
        atkInterval = summonDatabase.attack_interval;
        currentHp = hp;
    }
    void Awake()
    {
        
        // Awake runs before OnEnable, so navAgent is set before OnEnable subscribes to its events.
        navAgent = GetComponent<PolyNavAgent>();
    }

    void Start()
    {
        // MappingData has already run in OnEnable, so moveSpeed holds the data value. The stopping
        // distance is a quarter of the range, for example 0.5 for an atkRange of 2.
        navAgent.maxSpeed = moveSpeed;
        navAgent.avoidRadius = 0.15f;
        navAgent.lookAheadDistance = 0.5f;
        navAgent.stoppingDistance = atkRange / 4;
        // The mask is the complement of these five layers, so the OverlapCircle in Update counts
        // colliders on every other layer.
        ignoreLayerMask = ~ ((1 << LayerMask.NameToLayer("Default")) | (1 << LayerMask.NameToLayer("Obstacle_Layer")) |
            (1 << LayerMask.NameToLayer("Soldier_Layer")) | (1 << LayerMask.NameToLayer("BulletMonster_Layer"))
            | (1 << LayerMask.NameToLayer("BulletSoldier_Layer")));

        // Clone "62005_1" plays "born" and dies after 30 s. Every other id starts in "wait", and
        // "61016" also dies after 30 s.
        if (id.Equals("62005_1"))
        {
            SetAnimation("born", false);

            Invoke("Die",30);
        }
        else
        {
            SetAnimation("wait", true);
        }
        if (id.Equals("61016"))
        {
            Invoke("Die", 30);
        }
        // Subscribed in Start and removed only in OnDestroy, so the handlers stay through disable
        // and enable.
        skeletonAnimation.state.Start += OnAnimationStart;
        skeletonAnimation.state.Event += OnAnimationEvent;
        skeletonAnimation.state.Complete += OnAnimationComplete;

        StartCoroutine(FindTarget());

        spawnPool = PoolManager.Pools["PoolManager"];
    }

    void OnEnable()
    {
        MappingData();

        // Subscriptions here are paired with the removals in OnDisable.
        GameEventManager.StartListening("OnGameWinLose", new UnityEngine.Events.UnityAction<GameEventArgs>(OnGameWinLose));
        navAgent.OnDestinationInvalid += OnDestinationInvalid;
        navAgent.OnDestinationReached += OnDestinationReached;
    }
    void OnDisable()
    {
        GameEventManager.StopListening("OnGameWinLose", new UnityEngine.Events.UnityAction<GameEventArgs>(OnGameWinLose));
        navAgent.OnDestinationInvalid -= OnDestinationInvalid;
        navAgent.OnDestinationReached -= OnDestinationReached;
    }

    public void OnDestroy()
    {
        skeletonAnimation.state.Start -= OnAnimationStart;
        skeletonAnimation.state.Event -= OnAnimationEvent;
        skeletonAnimation.state.Complete -= OnAnimationComplete;
        if (death != null) { death.OnKilled -= OnTargetDeath; }
    }
    /// <summary>
    /// Stops Update at once and ends the FindTarget loop at its next tick.
    /// </summary>
    void OnGameWinLose(GameEventArgs arg0)
    {
        isGameWinLose = true;
    }

    void OnDestinationInvalid()
    {
    }
    void OnDestinationReached() { }

    /// <summary>
    /// Loads the skeleton data and scans its animation names for "born".
    /// </summary>
    bool CheckBornAnimationExists()
    {
        Spine.SkeletonData skeletonData = skeletonAnimation.skeletonDataAsset.GetSkeletonData(false);
        foreach (Spine.Animation animation in skeletonData.Animations)
        {
            if (animation.Name == "born")
            {
                return true;
            }
        }
        return false;
    }
    void Update()
    {
        // A dead unit, or a finished game, does no more moving or attacking.
        if (dead || isGameWinLose) { return; }

        // Spine raises Complete at the end of each loop, so even looping animations clear this
        // flag once per cycle.
        if (isAnimationPlay)
            return;

        if (target != null)
        {
            // Idle and Searching both hold the unit in place with "wait".
            if (currentState == State.Idle)
            {
                SetAnimation("wait", true);
                navAgent.SetDestination(transform.position);
            }
            else if (currentState == State.Searching)
            {
                SetAnimation("wait", true);
                navAgent.SetDestination(transform.position);
            }
            else if (currentState == State.Chasing)
            {
                // The destination is renewed each frame so the path follows a moving target.
                SetAnimation("run", true);
                navAgent.SetDestination(target.transform.position);

                if (!hasTarget)
                {
                    // Any collider on a layer outside the mask within atkRange of center counts,
                    // not only the target's own collider.
                    Collider2D col2d = Physics2D.OverlapCircle(center.position, atkRange, ignoreLayerMask);
                    if (col2d != null)
                    {
                        hasTarget = true;
                        SetAnimation("wait", true);
                        // Avoidance is turned off while attacking; it goes back to 0.15 when the
                        // target leaves range or dies.
                        navAgent.avoidRadius = 0f;
                        navAgent.SetDestination(transform.position);

                        healthTarget = target.GetComponent<IHealth>();

                        death = target.GetComponent<IDeath>();
                        if (death != null)
                        {
                            death.OnKilled += OnTargetDeath;
                        }

                        currentState = State.Attacking;
                    }
                }
            }

            else if (currentState == State.Attacking)
            {
                // Only horizontal distance counts. Past atkSearch, hasTarget is cleared so
                // FindTarget can set Chasing again at its next tick.
                float d = GetDistanceX(transform.position, target.transform.position);
                if (d > atkSearch)
                {
                    hasTarget = false;
                    navAgent.avoidRadius = 0.15f;
                    if (death != null) { death.OnKilled -= OnTargetDeath; }
                }
                // With atkInterval 1.5, Attack fires on the first frame where the total passes
                // 1.5, and the timer resets to 0, dropping any extra time.
                timeUpdate += Time.deltaTime;
                if (timeUpdate > atkInterval)
                {
                    timeUpdate = 0;
                    Attack();
                }
            }

            // The sprite is flipped to face the target along x.
            if (target.transform.position.x < transform.position.x)
            {
                skeletonAnimation.skeleton.FlipX = true;
            }
            else
            {
                skeletonAnimation.skeleton.FlipX = false;
            }

            // 根據 y 值改變深度排序
            transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.y);
        }
        else
        {
            // With no target, the unit drops its lock and stands still.
            hasTarget = false;
            SetAnimation("wait", true);
            navAgent.SetDestination(transform.position);
        }
    }

    /// <summary>
    /// Each id has a weight table for RandomProbability, and the returned index picks the
    /// animation; for "61001", {50,30,20} gives atk1 50%, atk2 30% and skill1 20%. Ids not listed
    /// play nothing.
    /// </summary>
    void Attack()
    {
        switch (id)
        {
            case "61001":
                switch (RandomProbability(new int[] { 50, 30, 20 }))
                {
                    case 0:
                        SetAnimation("atk1", false);
                        break;
                    case 1:
                        SetAnimation("atk2", false);
                        break;
                    case 2:
                        SetAnimation("skill1", false);
                        break;
                }
                break;
            case "61002":
                switch (RandomProbability(new int[] { 40, 30, 30 }))
                {
                    case 0:
                        SetAnimation("atk1", false);
                        break;
                    case 1:
                        SetAnimation("atk2", false);
                        break;
                    case 2:
                        SetAnimation("skill1", false);
                        break;
                }
                break;
            case "61003":
                switch (RandomProbability(new int[] { 80, 20 }))
                {
                    case 0:
                        // For "61003", atk1 is used past half of atkRange and atk2 closer in;
                        // "62002" and "62004" use the reverse order.
                        if (GetDistanceX(transform.position, target.transform.position) > (atkRange * 0.5f))
                        {
                            SetAnimation("atk1", false);
                        }
                        else
                        {
                            SetAnimation("atk2", false);
                        }
                        break;
                    case 1:
                        SetAnimation("skill1", false);
                        break;
                }
                break;
            case "61004":
                switch (RandomProbability(new int[] { 40, 30, 30 }))
                {
                    case 0:
                        SetAnimation("atk1", false);
                        break;
                    case 1:
                        SetAnimation("atk2", false);
                        break;
                    case 2:
                        SetAnimation("skill1", false);
                        break;
                }
                break;
            case "61005":
                switch (RandomProbability(new int[] { 25, 25, 25, 25 }))
                {
                    case 0:
                        SetAnimation("atk1", false);
                        break;
                    case 1:
                        SetAnimation("atk2", false);
                        break;
                    case 2:
                        SetAnimation("atk3", false);
                        break;
                    case 3:
                        SetAnimation("skill1", false);
                        break;
                }
                break;
            case "62001":
                switch (RandomProbability(new int[] { 60, 40 }))
                {
                    case 0:
                        SetAnimation("atk1", false);
                        break;
                    case 1:
                        SetAnimation("skill1", false);
                        break;
                }
                break;
            case "62002":
                switch (RandomProbability(new int[] { 70, 30 }))
                {
                    case 0:
                        if (GetDistanceX(transform.position, target.transform.position) > (atkRange * 0.5f))
                        {
                            SetAnimation("atk2", false);
                        }
                        else
                        {
                            SetAnimation("atk1", false);
                        }
                        break;
                    case 1:
                        SetAnimation("skill1", false);
                        break;
                }
                break;
            case "62003":
                // hp / 2 is integer division, so with hp 101 "62003" uses atk1 while currentHp is
                // above 50 and skill1 after that.
                if (currentHp > (hp / 2))
                {
                    SetAnimation("atk1", false);
                }
                else
                {
                    SetAnimation("skill1", false);
                }
                break;
            case "62004":
                switch (RandomProbability(new int[] { 80, 20 }))
                {
                    case 0:
                        if (GetDistanceX(transform.position, target.transform.position) > (atkRange * 0.5f))
                        {
                            SetAnimation("atk2", false);
                        }
                        else
                        {
                            SetAnimation("atk1", false);
                        }
                        break;
                    case 1:
                        SetAnimation("skill1", false);
                        break;
                }
                break;
            case "62005":
                if (isCloneSummoner == false)
                {
                    switch (RandomProbability(new int[] { 40, 40, 20 }))
                    {
                        case 0:
                            SetAnimation("atk1", false);
                            break;
                        case 1:
                            SetAnimation("atk2", false);
                            break;
                        case 2:
                            SetAnimation("skill1", false);
                            break;
                    }
                }
                else
                {
                    switch (RandomProbability(new int[] { 50, 50 }))
                    {
                        case 0:
                            SetAnimation("atk1", false);
                            break;
                        case 1:
                            SetAnimation("atk2", false);
                            break;
                    }
                }
                break;
            case "62005_1":
                switch (RandomProbability(new int[] { 50, 50 }))
                {
                    case 0:
                        SetAnimation("atk1", false);
                        break;
                    case 1:
                        SetAnimation("atk2", false);
                        break;
                }
                break;
            case "61016":
                SetAnimation("atk1", false);
                break;
        }
    }

    /// <summary>
    /// Compares against the state's ToString, taken as the current animation name, so a looping
    /// "wait" or "run" asked for every frame is not restarted.
    /// </summary>
    void SetAnimation(string strNameAnim, bool loop)
    {
        if (skeletonAnimation.state.ToString() != strNameAnim)
        {
            skeletonAnimation.state.SetAnimation(0, strNameAnim, loop);
        }
    }

    void OnAnimationStart(Spine.AnimationState state, int trackIndex)
    {
        isAnimationPlay = true;
    }

    /// <summary>
    /// Only Spine events whose name is "event" act. IAttack is fetched on first use and is passed
    /// the name of the running animation.
    /// </summary>
    void OnAnimationEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
        if (e.ToString().Equals("event"))
        {
            if (attack == null)
            {
                attack = GetComponent<IAttack>();
            }
            attack.TakeDamage(state.ToString());
        }
    }

    /// <summary>
    /// Attack and born animations return to "wait". skill1 also hits the target directly when the
    /// GameObject is named "61003" or "61004", and "die" destroys the object.
    /// </summary>
    void OnAnimationComplete(Spine.AnimationState state, int trackIndex, int loopCount)
    {
        isAnimationPlay = false;
        switch (state.ToString())
        {
            case "born":
                SetAnimation("wait", true);
                break;
            case "atk1":
                SetAnimation("wait", true);
                break;
            case "atk2":
                SetAnimation("wait", true);
                break;
            case "atk3":
                SetAnimation("wait", true);
                break;
            case "skill1":
                // 執暈術(61003) , 圍捕術(61004)
                if (gameObject.name == "61003" && target != null)
                { //執暈術攻擊
                    IHealth h = target.GetComponent<IHealth>();
                    if (h != null)
                    {
                        // Random.Range with ints leaves out the max, so atkMin 10 and atkMax 15
                        // give 10 to 14.
                        h.HitDamage(UnityEngine.Random.Range(atkMin, atkMax), EffectType.blood_red);
                    }
                }
                else if (gameObject.name == "61004" && target != null)
                { // 圍捕術
                    IHealth h = target.GetComponent<IHealth>();
                    if (h != null)
                    {
                        h.HitDamage(UnityEngine.Random.Range(atkMin, atkMax), EffectType.blood_red);
                    }
                }
                SetAnimation("wait", true);
                break;
            case "die":
                Destroy(gameObject);
                break;
        }
    }

    /// <summary>
    /// Polls every 0.25 s until the game ends. It searches only while hasTarget is false, so a
    /// chased target can be swapped for another before any lock is made.
    /// </summary>
    IEnumerator FindTarget()
    {
        float refreshRate = 0.25f;
        currentState = State.Searching;
        while (!this.isGameWinLose)
        {
            if (!hasTarget)
            {
                target = gameController.FindTarget(this.gameObject, gameController.listCampB);

                if (target != null)
                {
                    currentState = State.Chasing;
                }
            }
            yield return new WaitForSeconds(refreshRate);
        }

    }

    /// <summary>
    /// Clears the target and lock; the next FindTarget tick can pick a new one and go back to
    /// Chasing.
    /// </summary>
    void OnTargetDeath(object sender, EventArgs e)
    {
        navAgent.avoidRadius = 0.15f;
        target = null;
        hasTarget = false;
        currentState = State.Idle;
    }

    /// <summary>
    /// Stops Update and the agent and starts "die"; the GameObject is destroyed when that animation
    /// completes. It also disables the collider and drops the unit from listCampA before raising
    /// the events.
    /// </summary>
    public void Die()
    {
        dead = true;
        target = null;
        navAgent.Stop();
        SetAnimation("die", false);
        // An x of -1 is the same rect UpdateHealthBar gives at zero health, an empty bar.
        clipHealth.ClipRect = new Rect(-1, 0, 1, 1);
        gameObject.GetComponent<Collider2D>().enabled = false;
        gameController.listCampA.Remove(this.gameObject);

        if (OnKilled != null)
        {
            OnKilled(this, new EventArgs());
        }

        if (id.Equals("62005_1"))
        {
            if (OnCloneKilled != null)
            {
                OnCloneKilled(this, new EventArgs());
            }
        }
    }
    /// <summary>
    /// Stops the unit like Die but leaves listCampA and the events alone.
    /// </summary>
    public void Clear()
    {
        navAgent.Stop();
        SetAnimation("die", false);
        dead = true;
        target = null;
        gameObject.GetComponent<Collider2D>().enabled = false;
    }
    // 健康值顯示。
    void DisableHealthBar()
    {
        healthBar.SetActive(false);
    }
    void EnableHealthBar()
    {
        healthBar.SetActive(true);
    }
    void UpdateHealthBar()
    {
        // The x offset is -1 plus the health ratio; 30 of 120 hp gives -0.75.
        clipHealth.ClipRect = new Rect(-1 + (currentHp / hp), 0, 1, 1);

        // Shows the bar for 0.5 s when its parent is hidden; CancelInvoke restarts that timer.
        if (clipHealth.transform.parent.gameObject.activeSelf == false)
        {
            EnableHealthBar();
            CancelInvoke("DisableHealthBar");
            Invoke("DisableHealthBar", 0.5f);
        }
    }
    public void HitDamage(float damage)
    {
        // Damage above def is reduced by def; with def 5, a hit of 12 costs 7 but a hit of 4 costs
        // the full 4.
        if (damage > def)
            currentHp -= damage - (def);
        else
            currentHp -= damage;
        if (currentHp > 0)
        {
            UpdateHealthBar();
        }
        else
        {
            Die();
        }
    }

    public void HitDamage(float damage, Action<bool> callback)
    {
        if (damage > def)
            currentHp -= damage - (def);
        else
            currentHp -= damage;
        if (currentHp > 0)
        {
            UpdateHealthBar();
        }
        else
        {
            Die();
            // The callback runs only on the hit that kills.
            callback(true);
        }
    }
    public void HitDamage(float damage, EffectType effect_type)
    {
        // Popups and effects are spawned before the damage, so the killing hit still shows them.
        CreateHitType(damage);
        CreateEffect(effect_type);

        HitDamage(damage);
    }

    void CreateHitType(float damage)
    {
        // Half of all hits show no popup.
        if (UnityEngine.Random.value < 0.5f)
        {
            HitType hitType = HitType.none;
            // The crit threshold uses this unit's own atk stats with integer division; 10 and 15
            // give 12.
            if (damage >= (atkMin + atkMax) / 2)
            {
                hitType = HitType.crit;
            }
            else
            {
                // Cases 1 and 4 leave none, so 10 of the 12 rolls show a word.
                switch (UnityEngine.Random.Range(0, 12))
                {
                    case 0:
                        hitType = HitType.bzzt;
                        break;
                    case 1:
                        break;
                    case 2:
                        hitType = HitType.kapow;
                        break;
                    case 3:
                        hitType = HitType.kboom;
                        break;
                    case 4:
                        break;
                    case 5:
                        hitType = HitType.oof;
                        break;
                    case 6:
                        hitType = HitType.pow;
                        break;
                    case 7:
                        hitType = HitType.puff;
                        break;
                    case 8:
                        hitType = HitType.shunt;
                        break;
                    case 9:
                        hitType = HitType.sok;
                        break;
                    case 10:
                        hitType = HitType.whaam;
                        break;
                    case 11:
                        hitType = HitType.zap;
                        break;
                }
            }
            switch (hitType)
            {
                case HitType.none:
                    break;
                case HitType.bzzt:
                    // Each popup comes from the pool 0.3 units up in local space, and
                    // PlayAnimation starts it.
                    Transform bzzt = spawnPool.Spawn(GameResources.Instance.m_Resources["bzzt"]);
                    bzzt.transform.position = transform.TransformPoint(0, 0.3f, 0);
                    bzzt.GetComponent<HitTypeHandler>().PlayAnimation();
                    break;
                case HitType.crit:
                    Transform crit = spawnPool.Spawn(GameResources.Instance.m_Resources["crit"]);
                    crit.transform.position = transform.TransformPoint(0, 0.3f, 0);
                    crit.GetComponent<HitTypeHandler>().PlayAnimation();
                    break;
                case HitType.kapow:
                    Transform kapow = spawnPool.Spawn(GameResources.Instance.m_Resources["kapow"]);
                    kapow.transform.position = transform.TransformPoint(0, 0.3f, 0);
                    kapow.GetComponent<HitTypeHandler>().PlayAnimation();
                    break;
                case HitType.kboom:
                    Transform kboom = spawnPool.Spawn(GameResources.Instance.m_Resources["kboom"]);
                    kboom.transform.position = transform.TransformPoint(0, 0.3f, 0);
                    kboom.GetComponent<HitTypeHandler>().PlayAnimation();
                    break;
                case HitType.miss:
                    Transform miss = spawnPool.Spawn(GameResources.Instance.m_Resources["miss"]);
                    miss.transform.position = transform.TransformPoint(0, 0.3f, 0);
                    miss.GetComponent<HitTypeHandler>().PlayAnimation();
                    break;
                case HitType.oof:
                    Transform oof = spawnPool.Spawn(GameResources.Instance.m_Resources["oof"]);
                    oof.transform.position = transform.TransformPoint(0, 0.3f, 0);
                    oof.GetComponent<HitTypeHandler>().PlayAnimation();
                    break;
                case HitType.pow:
                    Transform pow = spawnPool.Spawn(GameResources.Instance.m_Resources["pow"]);
                    pow.transform.position = transform.TransformPoint(0, 0.3f, 0);
                    pow.GetComponent<HitTypeHandler>().PlayAnimation();
                    break;
                case HitType.puff:
                    Transform puff = spawnPool.Spawn(GameResources.Instance.m_Resources["puff"]);
                    puff.transform.position = transform.TransformPoint(0, 0.3f, 0);
                    puff.GetComponent<HitTypeHandler>().PlayAnimation();
                    break;
                case HitType.shunt:
                    Transform shunt = spawnPool.Spawn(GameResources.Instance.m_Resources["shunt"]);
                    shunt.transform.position = transform.TransformPoint(0, 0.3f, 0);
                    shunt.GetComponent<HitTypeHandler>().PlayAnimation();
                    break;
                case HitType.sok:
                    Transform sok = spawnPool.Spawn(GameResources.Instance.m_Resources["sok"]);
                    sok.transform.position = transform.TransformPoint(0, 0.3f, 0);
                    sok.GetComponent<HitTypeHandler>().PlayAnimation();
                    break;
                case HitType.whaam:
                    Transform whaam = spawnPool.Spawn(GameResources.Instance.m_Resources["whaam"]);
                    whaam.transform.position = transform.TransformPoint(0, 0.3f, 0);
                    whaam.GetComponent<HitTypeHandler>().PlayAnimation();
                    break;
                case HitType.zap:
                    Transform zap = spawnPool.Spawn(GameResources.Instance.m_Resources["zap"]);
                    zap.transform.position = transform.TransformPoint(0, 0.3f, 0);
                    zap.GetComponent<HitTypeHandler>().PlayAnimation();
                    break;
            }
        }
    }

    void CreateEffect(EffectType effect_type)
    {
        // Half of all hits show no blood, and any other effect type shows nothing.
        if (UnityEngine.Random.value < 0.5f)
        {
            switch (effect_type)
            {
                case EffectType.blood_red:
                    Transform blood = spawnPool.Spawn(GameResources.Instance.m_Resources["blood_red"]);
                    blood.transform.position = transform.TransformPoint(0, 0.15f, 0);
                    break;
                case EffectType.blood_white:
                    Transform explode = spawnPool.Spawn(GameResources.Instance.m_Resources["blood_white"]);
                    explode.transform.position = transform.TransformPoint(0, 0.15f, 0);
                    break;
            }
        }
    }
    float GetDistanceX(Vector3 current, Vector3 target)
    {
        return Math.Abs(current.x - target.x);
    }

    /// <summary>
    /// Picks an index with chance weighted by the entries, which need not add up to 100. For
    /// {50,30,20}, a roll of 65 passes 50 and leaves 15, which is under 30, so it returns 1. A roll
    /// equal to the total falls through to the last index.
    /// </summary>
    int RandomProbability(int[] probs)
    {
        int total = 0;
        foreach (int p in probs)
        {
            total += p;
        }
        float randomPoint = UnityEngine.Random.value * total;
        for (int i = 0; i < probs.Length; i++)
        {
            if (randomPoint < probs[i])
            {
                return i;
            }
            else
            {
                randomPoint -= probs[i];
            }
        }
        return probs.Length - 1;
    }

    /// <summary>
    /// Moves only y along the arc 4p(1-p), which reaches attackPosition.y at p = 0.5 and returns to
    /// the start near p = 1, taking about one second at attackSpeed 1. It needs a target.
    /// </summary>
    IEnumerator AdjustPosition()
    {
        // 飛行位置調整。	
        Vector3 originalPosition = transform.position;
        Vector3 dirToTarget = (target.transform.position - transform.position).normalized;
        Vector3 attackPosition = target.transform.position - dirToTarget * atkRange;
        float attackSpeed = 1.0f;

        float percent = 0;
        while (percent <= 1)
        {
            percent += Time.deltaTime * attackSpeed;
            float interpolation = (-Mathf.Pow(percent, 2) + percent) * 4;
            float y = Mathf.Lerp(originalPosition.y, attackPosition.y, interpolation);
            transform.position = new Vector3(transform.position.x, y, transform.position.z);
            yield return null;
        }
    }

    void OnDrawGizmos()
    {
        DebugExtension.DrawCircle(center.position, new Vector3(0, 0, 1), Color.red, atkRange);
    }

    // 以 interval 的間隔，執行 method invokeCount 次。
    public IEnumerator InvokeMethod(System.Action method, float interval, int invokeCount)
    {
        // Each call of method is followed by a wait, so with a count of 1 and an interval of 8,
        // method runs at once and complete runs 8 s later.
        for (int i = 0; i < invokeCount; i++)
        {
            method();
            yield return new WaitForSeconds(interval);
        }
    }
    // 以 interval 的間隔，執行 method invokeCount 次，之後執行 complete。
    public IEnumerator InvokeMethod(System.Action method, float interval, int invokeCount, System.Action complete)
    {
        for (int i = 0; i < invokeCount; i++)
        {
            method();
            yield return new WaitForSeconds(interval);
        }
        complete();
    }

    // 震驚術
    public void Thunder()
    {
    }

    // 毒霧術
    public void Poison()
    {
    }

    // 冰封術
    public void Freeze()
    {

    }

    // 怒氣術 攻擊力提升，持續8秒
    public void Wrathup()
    {
        // A new Wrathup first restores the saved attack, removes the old effect and stops the old
        // coroutine, so the 1.6 boosts never stack. This field stays set after a run finishes, and
        // the restore then puts back values that are already in place.
        if (wrathup_IEnumerator != null)
        {
            wrathup_resource = null;
            atkMin = m_AtkMin_save;
            atkMax = m_AtkMax_save;
            Destroy(wrathup);
            StopCoroutine(wrathup_IEnumerator);
        }
        wrathup_resource = Resources.Load<GameObject>("effect/prop/wrathup");
        wrathup = GameSpawner.Instance.Create(wrathup_resource, Vector3.zero, this.transform);
        m_AtkMin_save = atkMin;
        m_AtkMax_save = atkMax;
        wrathup_IEnumerator = InvokeMethod(
                () =>
                {
                    // Rounded, so 10 becomes 16 and 15 becomes 24.
                    atkMin = Mathf.RoundToInt(atkMin * 1.6f);
                    atkMax = Mathf.RoundToInt(atkMax * 1.6f);
                }
                , 8, 1,
                () =>
                {
                    atkMin = m_AtkMin_save;
                    atkMax = m_AtkMax_save;
                    Destroy(wrathup);
                });
        StartCoroutine(wrathup_IEnumerator);
    }
    // 加速術 攻擊速度加倍，持續8秒
    public void Speedup()
    {
        // As with Wrathup, a second call restores the saved stats first so the speedup does not
        // stack.
        if (speedup_IEnumerator != null)
        {
            speedup_resource = null;
            skeletonAnimation.timeScale = 1;
            atkInterval = m_AttackInterval_save;
            Destroy(speedup);
            StopCoroutine(speedup_IEnumerator);
        }
        speedup_resource = Resources.Load<GameObject>("effect/prop/speedup");
        speedup = GameSpawner.Instance.Create(speedup_resource, Vector3.zero, this.transform);
        m_AttackInterval_save = atkInterval;
        speedup_IEnumerator = InvokeMethod(
            () =>
            {
                // For example, 1.2 s becomes 0.6 s. The end step sets timeScale to 1, not back to
                // its value before the call.
                atkInterval *= 0.5f;
                skeletonAnimation.timeScale *= 2;
            }
            , 8, 1,
            () =>
            {
                atkInterval = m_AttackInterval_save;
                skeletonAnimation.timeScale = 1;
                Destroy(speedup);
            });
        StartCoroutine(speedup_IEnumerator);
    }
    // 恢復術 定時恢復HP
    public void HpRecovery()
    {
        // A new call cancels the run in progress and starts a full new series of ticks.
        if (hprecovery_IEnumerator != null)
        {
            hprecovery_resource = null;
            Destroy(hprecovery);
            StopCoroutine(hprecovery_IEnumerator);
        }
        hprecovery_resource = Resources.Load<GameObject>("effect/support/text_hp_recovery");
        hprecovery_IEnumerator = InvokeMethod(
            () =>
            {
                hprecovery = GameSpawner.Instance.Create(hprecovery_resource, new Vector3(0, 0.5f, 0), this.transform);
                hprecovery.SendMessage("SetHpRecovery", gameController.hp_recovery, SendMessageOptions.DontRequireReceiver);
                // Healing is capped at hp; with hp 100, currentHp 95 and a recovery of 10, the
                // result is 100.
                if (currentHp + gameController.hp_recovery >= hp)
                {
                    currentHp = hp;
                }
                else
                {
                    currentHp += gameController.hp_recovery;
                }
                UpdateHealthBar();
            },
            gameController.time_step_hp_recovery,
            gameController.time_action_hp_recovery);
        StartCoroutine(hprecovery_IEnumerator);
    }
    // 水霧術 防禦值暫時上升
    public void Mist()
    {
        // def is saved only by the first of any overlapping Mist calls.
        if (m_MistCount++ == 0)
            m_Def_save = def;
        StartCoroutine(InvokeMethod(
            () =>
            {
                // Each call adds a share of the current def, so overlapping calls compound. With
                // def 10 and a mist_defense of 20, the first call gives 12 and the second adds 2
                // more, making 14.
                def += Mathf.RoundToInt(def * (gameController.mist_defense / 100f));
            }
            , gameController.mist_time_action, 1,
            () =>
            {
                // def goes back to the saved value only when the last overlapping Mist ends.
                if (--m_MistCount == 0)
                    def = m_Def_save;
            }));
    }

    /// <summary>
    /// 暈眩術。
    /// </summary>
    public void Stun(float time)
    {
    }
}
