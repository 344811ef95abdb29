/*
 * Controls one player hero in a 2D battle: it loads the hero's stats and learned skill levels,
 * searches for and chases nearby enemies, moves to tapped points and attacks on a timer. Update
 * reads taps and runs the state machine. Attack only chooses a Spine animation, and the
 * animation's "event" key later calls EventAttack, which deals damage or spawns projectiles and
 * effects. Animation start and complete callbacks set and clear the flags that stop movement while
 * attack or skill animations play. The FindTarget coroutine and Update share target, hasTarget,
 * moveFlag and currentState. Skills arrive through the "OnPlayerAttackSkill" game event, and timed
 * buffs run through InvokeMethod coroutines that apply a change, wait, then undo it.
 */
using System;
using System.Collections;
using Spine.Unity;
using UnityEngine;
using System.Collections.Generic;
using PathologicalGames;
using Spine;

/// <summary>
/// Hero-specific behaviour switches on the GameObject name ("90001", "90002", "90003", "90005",
/// "90007"); ids not listed fall through every switch and get no attack animation and no skill.
/// </summary>
public class PlayerEntity : MonoBehaviour, IHealth, IDeath, IEffect {
    /// <summary>
    /// Searching and Chasing are set by FindTarget. Attacking is set in Update once a collider is
    /// inside atkRange. Idle is set when the nav agent reaches its destination.
    /// </summary>
    public enum State {
        Searching,
        Idle,
        Chasing,
        Attacking
    }

    /// <summary>
    /// Projectile prefab for the ranged basic attacks of heroes 90002 and 90005; EventAttack sets
    /// its damage and end transform.
    /// </summary>
    [SerializeField]
    private GameObject m_Bullet;
    /// <summary>
    /// Each hero uses these effect prefabs in its own way, and the slot does not always match the
    /// skill number; for example, 90002's skill3 animation event spawns m_EffectSkill4, and 90001's
    /// skill type 2 spawns m_EffectSkill2 while playing the skill3 animation.
    /// </summary>
    [SerializeField]
    private GameObject m_EffectSkill1;
    [SerializeField]
    private GameObject m_EffectSkill2;
    [SerializeField]
    private GameObject m_EffectSkill3;
    [SerializeField]
    private GameObject m_EffectSkill4;
    [SerializeField]
    private SkeletonAnimation m_Animation;
    /// <summary>
    /// Health bar sprite; its parent object is shown briefly on each hit by UpdateHealthBar and
    /// hidden again by DisableHealthBar.
    /// </summary>
    [SerializeField]
    private tk2dClippedSprite m_ClipHealth;
    /// <summary>
    /// Origin for the enemy overlap searches and for spawned projectiles, so these do not start at
    /// the transform's pivot.
    /// </summary>
    [SerializeField]
    private Transform center;

    private State currentState;
    /// <summary>
    /// Current enemy. It can be set by FindTarget, by a tap on a monster, or by the in-range check
    /// in Update, and it is cleared by OnTargetDeath and DieEventHandler.
    /// </summary>
    private GameObject target;
    private PolyNavAgent navAgent;
    private CameraDragMove scrCameraDragMove;
    private GameController scrGameController;
    /// <summary>
    /// layerMask limits tap raycasts to obstacles and monsters; ignoreLayerMask is an inverted
    /// mask, so the overlap searches see every layer except the five excluded in Start.
    /// </summary>
    private LayerMask layerMask;
    private LayerMask ignoreLayerMask;
    private SpawnPool spawnPool;

    /// <summary>
    /// The skill type from the last "OnPlayerAttackSkill" event. EventAttack reads it because 90005
    /// plays the same animation for two skill types (skill1 for types 1 and 3, skill2 for types 2
    /// and 4).
    /// </summary>
    public int m_TypeOfSkill;
    public event EventHandler OnKilled;

    private IHealth targetIHealth;
    private IEffect targetIEffect;
    private IDeath targetIDeath;

    public HeroSkillProperty skill1Property;
    public HeroSkillProperty skill2Property;
    public HeroSkillProperty skill3Property;
    public HeroSkillProperty skill4Property;

    /// <summary>
    /// Scans GameStatic.m_HeroPrefs linearly on every access for the entry whose Id equals the
    /// GameObject name, and returns null when none matches.
    /// </summary>
    public HeroPrefs heroPrefs {
        get {
            foreach (HeroPrefs prefs in GameStatic.m_HeroPrefs) {
                if (prefs.Id == gameObject.name)
                    return prefs;
            }
            return null;
        }
    }

    /// <summary>
    /// Fills the skill properties and base stats from the data tables. OnEnable calls it, so each
    /// re-enable also resets currentHp to full.
    /// </summary>
    private void MappingData() {
        var heroItems = DataConnector.GetHeroById(idPlayer);
        // A skill level of 0 means the skill is not learned, and its property stays unset.
        // Otherwise the level is 1-based: Skill2 = 3 reads
        // HeroSkillPropertyDictionary[idPlayer][1][2], where the middle index is the skill slot
        // 0–3.
        if (heroPrefs.Skill1 >= 1) {
            skill1Property = DataHero.HeroSkillPropertyDictionary[idPlayer][0][heroPrefs.Skill1 - 1];
        }
        if (heroPrefs.Skill2 >= 1) {
            skill2Property = DataHero.HeroSkillPropertyDictionary[idPlayer][1][heroPrefs.Skill2 - 1];
        }
        if (heroPrefs.Skill3 >= 1) {
            skill3Property = DataHero.HeroSkillPropertyDictionary[idPlayer][2][heroPrefs.Skill3 - 1];
        }
        if (heroPrefs.Skill4 >= 1) {
            skill4Property = DataHero.HeroSkillPropertyDictionary[idPlayer][3][heroPrefs.Skill4 - 1];
        }
        // Stats are indexed directly by the hero's Level.
        var p = heroItems[heroPrefs.Level];
        hp = p.hp;
        atkMin = p.attack_min;
        atkMax = p.attack_max;
        def = p.defense;
        // Table values are stored as integers and scaled here: attack_area 150 becomes a range of
        // 1.5 units, move_speed 200 becomes 2.0, and attack_interval 75 becomes 1.5 seconds
        // between attacks (it is compared with accumulated Time.deltaTime in Update).
        atkRange = p.attack_area / 100f;
        moveSpeed = p.move_speed / 100f;
        atkInterval = p.attack_interval / 50f;
        currentHp = hp;
    }

    /// <summary>
    /// Float so that fractional damage after defense and the percentage reduction can be applied;
    /// hp is the maximum it is clamped to when healing.
    /// </summary>
    public float currentHp;
    public int hp;
    public int atkMin;
    public int atkMax;
    public int def;

    public float atkRange;
    public float reachRange;
    public float moveSpeed;
    public float atkInterval;
    /// <summary>
    /// Set for the duration of 90001's skill type 2 (reflect) and skill type 4 (damage reduction);
    /// HitDamage reads both.
    /// </summary>
    bool hasReflectDamage;
    bool hasDecreaseDamage;

    /// <summary>
    /// For 90003's skill 3: while true, Update skips the animation gate and the state machine, and
    /// the move branch does not switch to "run". It is cleared when the skill3 animation completes.
    /// </summary>
    private bool vikingAttackSkill3; //存储英雄攻击状态
    /// <summary>
    /// True while 90007's skill4 form lasts: idle and run animations become "wait1" and Attack
    /// plays "atk3". It is cleared when the "die1" animation completes.
    /// </summary>
    private bool dragonUpChaos;

    private string idPlayer;
    private Transform myTransform;
    private Vector3 mouseTargetPosition;
    /// <summary>
    /// Seconds accumulated while in the Attacking state; it is reset to 0 each time an attack
    /// fires.
    /// </summary>
    private float timeUpdate;
    private bool isGameWinLose;
    /// <summary>
    /// True from a tap until the nav agent reports arrival. While true, FindTarget stops searching
    /// and Update follows the tapped point or the tapped monster instead of the state machine.
    /// </summary>
    private bool moveFlag;
    /// <summary>
    /// Set when an attack or skill animation starts and cleared by any animation completion; while
    /// true, Update stops after tap handling.
    /// </summary>
    private bool isAnimationRunning;
    private bool isAnimationSkillRunning;
    /// <summary>
    /// Locks the current target once it is inside atkRange; while locked, FindTarget and the
    /// Chasing check do not replace it.
    /// </summary>
    private bool hasTarget;
    private bool isDie;
    /// <summary>
    /// While true, SetAnimation ignores every request, so the forced "die1" animation cannot be
    /// interrupted.
    /// </summary>
    private bool isChaosing;

    /// <summary>
    /// idPlayer must be set here because Unity runs OnEnable, which calls MappingData with
    /// idPlayer, right after Awake and before Start.
    /// </summary>
    private void Awake() {
        idPlayer = gameObject.name;
        myTransform = transform;
        navAgent = GetComponent<PolyNavAgent>();
    }

    private void Start() {
        // moveSpeed is already filled because OnEnable, and so MappingData, ran before Start.
        navAgent.maxSpeed = moveSpeed;
        scrGameController = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        scrCameraDragMove = Camera.main.GetComponent<CameraDragMove>();

        // NameToLayer returns a layer index, so each index is shifted into its bit and the bits
        // are ORed into a mask.
        layerMask = (1 << LayerMask.NameToLayer("Obstacle_Layer") | 1 << LayerMask.NameToLayer("Monster_Layer"));
        ignoreLayerMask = ~(1 << LayerMask.NameToLayer("Default") | 1 << LayerMask.NameToLayer("Obstacle_Layer") | 1 << LayerMask.NameToLayer("Soldier_Layer") | 1 << LayerMask.NameToLayer("BulletMonster_Layer") | 1 << LayerMask.NameToLayer("BulletSoldier_Layer"));

        // These handlers drive the attack pipeline: the "event" key deals damage, and start and
        // complete set and clear the animation gates.
        m_Animation.state.Start += OnAnimationStart;
        m_Animation.state.Event += OnAnimationEvent;
        m_Animation.state.Complete += OnAnimationComplete;
        SetAnimation("wait", true);

        // Runs until the game is won or lost and is not restarted, so a later win or loss ends
        // target searching for good.
        StartCoroutine(FindTarget());

        // Reports the full-health value set by MappingData so listeners can draw the bar at spawn.
        GameEventManager.TriggerEvent("OnPlayerHpChanged", new GameEventArgs { Float = currentHp, Integer = hp });
        GameEventManager.TriggerEvent("OnPlayerBornAndDied", new GameEventArgs { String = "born" });
        // Pool used by CreateEffect for blood effects.
        spawnPool = PoolManager.Pools["PoolManager"];
    }

    private void OnEnable() {
        // Reloads stats on every enable; the listeners added here are removed in OnDisable so a
        // disabled hero receives no game events.
        MappingData();
        navAgent.OnDestinationInvalid += OnDestinationInvalid;
        navAgent.OnDestinationReached += OnDestinationReached;
        GameEventManager.StartListening("OnGameWinLose", OnGameWinLose);
        GameEventManager.StartListening("OnPlayerAttackSkill", OnPlayerAttackSkill);
    }

    /// <summary>
    /// Mirrors OnEnable exactly so that enable/disable cycles do not add duplicate handlers.
    /// </summary>
    private void OnDisable() {
        navAgent.OnDestinationInvalid -= OnDestinationInvalid;
        navAgent.OnDestinationReached -= OnDestinationReached;
        GameEventManager.StopListening("OnGameWinLose", OnGameWinLose);
        GameEventManager.StopListening("OnPlayerAttackSkill", OnPlayerAttackSkill);
    }

    private void OnDestroy() {
        m_Animation.state.Start -= OnAnimationStart;
        m_Animation.state.Event -= OnAnimationEvent;
        m_Animation.state.Complete -= OnAnimationComplete;
        // Removes the death handler from the last linked target so that target cannot call back
        // into a destroyed hero.
        if (targetIDeath != null) {
            targetIDeath.OnKilled -= OnTargetDeath;
        }
    }

    /// <summary>
    /// Sets the flag that stops Update, HitDamage and the FindTarget loop.
    /// </summary>
    private void OnGameWinLose(GameEventArgs arg0) {
        isGameWinLose = true;
    }

    /// <summary>
    /// 切换动画
    /// </summary>
    /// <param name="strNameAnim">动画名称</param>
    /// <param name="loop">是否循环</param>
    private void SetAnimation(string strNameAnim, bool loop) {
        // Blocks every animation change while the forced "die1" plays.
        if (isChaosing) {
            return;
        }

        // Skips the call when the state's string form already equals the requested name, so a
        // looping "run" or "wait" requested every frame is not restarted each time.
        if (m_Animation.state.ToString() != strNameAnim) {
            m_Animation.state.SetAnimation(0, strNameAnim, loop);
        }
    }

    /// <summary>
    /// A skill request is dropped while a skill animation is playing.
    /// </summary>
    private void OnPlayerAttackSkill(GameEventArgs arg0) {
        if (isAnimationSkillRunning) {
            return;
        }
        if (arg0 != null && arg0.Integer != 0 && !isAnimationSkillRunning) {
            // Stops the hero in place before casting by sending the agent to its own position.
            navAgent.SetDestination(myTransform.position);
            m_TypeOfSkill = arg0.Integer;
            // The callback runs right after the skill is started, whether or not an animation was
            // actually started.
            EventAttackSkill(m_TypeOfSkill);
            if (arg0.Callback != null) {
                arg0.Callback();
            }
        }
    }

    /// <summary>
    /// Subscribes to the new target's death only after unsubscribing from the previous one, so only
    /// the current target's death can clear the target fields.
    /// </summary>
    private void linkTarget() {
        if (targetIDeath != null) {
            targetIDeath.OnKilled -= OnTargetDeath;
        }
        // Any of these can be null when the target lacks that component; callers check for null
        // before use.
        targetIHealth = target.GetComponent<IHealth>();
        targetIEffect = target.GetComponent<IEffect>();
        targetIDeath = target.GetComponent<IDeath>();

        if (targetIDeath != null) {
            targetIDeath.OnKilled += OnTargetDeath;
        }
    }

    /// <summary>
    /// 找敌人协程
    /// </summary>
    IEnumerator FindTarget() {
        // Searches four times a second instead of every frame.
        var refreshRate = .25f;

        currentState = State.Searching;

        while (!isGameWinLose) {
            // Skipped while the player is moving to a tapped point or a target is already locked,
            // so a search cannot override either.
            if (!moveFlag && !hasTarget) {
                // Picks any collider within a fixed 2.5 units of center on the allowed layers;
                // this search radius does not depend on atkRange.
                var hitCollider = Physics2D.OverlapCircle(center.position, 2.5f, ignoreLayerMask);
                if (hitCollider != null) {
                    target = hitCollider.gameObject;
                    currentState = State.Chasing;
                }
                else {
                    // Nothing in range: clear the target so the state machine in Update stops
                    // running.
                    target = null;
                    currentState = State.Searching;
                }
            }
            yield return new WaitForSeconds(refreshRate);
        }
    }

    /// <summary>
    /// 鼠标点击,进行状态选择(移动,攻击,日常状态)
    /// </summary>
    private void Update() {
        if (isDie || isGameWinLose)
            return;

        #region pick state 
        //chose the next state
        if (!scrCameraDragMove.Drag && !scrCameraDragMove.m_IsUiTouch && Input.GetMouseButtonUp(0)) {
            // Converts the release point to world space; the Vector2 assignment drops z.
            Vector2 rayPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // A zero direction with zero distance makes this a point test: it only reports a
            // collider lying under the tapped point.
            RaycastHit2D hit2D = Physics2D.Raycast(rayPos, Vector2.zero, 0, layerMask);
            // Empty ground: walk to the point and drop any target.
            if (hit2D.collider == null) {
                target = null;
                moveFlag = true;
                mouseTargetPosition = rayPos;
                GameEventManager.TriggerEvent("OnNavigation", new GameEventArgs {
                    Integer = 1,//点击空地
                    Position = mouseTargetPosition
                });
            }
            else {
                // A tapped monster becomes the target, and the hero walks to where the monster was
                // at the time of the tap.
                if (hit2D.collider.tag.Equals("Monster_Tag")) {
                    moveFlag = true;
                    mouseTargetPosition = hit2D.collider.gameObject.transform.position;
                    target = hit2D.collider.gameObject;
                    GameEventManager.TriggerEvent("OnNavigation", new GameEventArgs {
                        Integer = 2,//点击敌人
                        Position = target.transform.position
                    });
                }
                else {
                    // Any other hit (an obstacle) only raises the event with code 0; the hero does
                    // not move.
                    GameEventManager.TriggerEvent("OnNavigation", new GameEventArgs {
                        Integer = 0,//点击不可到达区域
                        Position = rayPos
                    });
                }
            }
        }

        // While an attack or skill animation runs, movement and the state machine are skipped so
        // the animation is not replaced; 90003's skill 3 is the exception.
        if (!vikingAttackSkill3 && isAnimationRunning) {
            return;
        }
        #endregion


        #region movestate,chasestate,warstate
      
        // Faces the tapped point: the skeleton is flipped when the point is to the left.
        if (moveFlag) {
            //Ensure that the hero in the right of sreen flip
            if (mouseTargetPosition.x < myTransform.position.x) {
                if (!m_Animation.skeleton.FlipX) {
                    m_Animation.skeleton.FlipX = true;
                }
            }
            else {
                if (m_Animation.skeleton.FlipX) {
                    m_Animation.skeleton.FlipX = false;
                }
            }
            //if the target is not empty and maybe it want to kill the target
            if (target == null) {
                // With a tapped monster, the destination follows the monster's current position
                // every frame.
                navAgent.SetDestination(mouseTargetPosition);
            }
            else {
                navAgent.SetDestination(target.transform.position);
            }

            // In the 90007 form the hero keeps "wait1" even while moving; during 90003's skill 3
            // the run animation is not started.
            if (!dragonUpChaos) {
                if (!vikingAttackSkill3) {
                    // 狂暴状态下跑动动画与攻击动画不一致，需要额外处理
                    SetAnimation("run", true);
                }
            }
            else {
                SetAnimation("wait1", true);
            }
        }
        else {
            // The state machine runs only when a target exists, so with no target the hero just
            // stays where it is.
            if (!vikingAttackSkill3 && target != null) {
                switch (currentState) {
                    // idle
                    case State.Idle: {
                            if (!dragonUpChaos) {
                                SetAnimation("wait", true);
                            }
                            else {
                                SetAnimation("wait1", true);
                            }
                            // Sending the agent to its own position stops it.
                            navAgent.SetDestination(myTransform.position);
                        }
                        break;
                    // searching
                    case State.Searching: {
                            if (!dragonUpChaos) {
                                SetAnimation("wait", true);
                            }
                            else {
                                SetAnimation("wait1", true);
                            }
                            navAgent.SetDestination(myTransform.position);
                        }
                        break;
                    // chasing
                    case State.Chasing: {
                            if (!dragonUpChaos) {
                                SetAnimation("run", true);
                            }
                            else {
                                SetAnimation("wait1", true);
                            }
                            // Keeps chasing the target's current position each frame.
                            navAgent.SetDestination(target.transform.position);
                            // to know when to stop chasing / to attack
                            if (!hasTarget) {
                                // The same search as FindTarget but with atkRange as the radius;
                                // whatever it finds becomes the locked target, which can be a
                                // different collider from the one being chased.
                                var hitCollider = Physics2D.OverlapCircle(center.position, atkRange, ignoreLayerMask);
                                if (hitCollider != null) {
                                    hasTarget = true;
                                    target = hitCollider.gameObject;
                                    linkTarget();
                                    if (!dragonUpChaos) {
                                        SetAnimation("wait", true);
                                    }
                                    else {
                                        SetAnimation("wait1", true);
                                    }
                                    // Avoidance radius is 0 while attacking and goes back to 0.15
                                    // when the lock is released.
                                    navAgent.avoidRadius = 0;
                                    navAgent.SetDestination(myTransform.position);
                                    currentState = State.Attacking;
                                }
                            }
                        }
                        break;
                    // attacking
                    case State.Attacking: {
                            // Only the horizontal distance is checked: with atkRange 1.5 the lock
                            // is released once the target is more than 3 units away in x, whatever
                            // the vertical gap.
                            var distance = GetDistanceX(myTransform.position, target.transform.position);
                            if (distance > 2 * atkRange) {
                                // Releasing the lock lets FindTarget pick a target again on its
                                // next tick. The state stays Attacking, and the attack timer still
                                // runs this frame.
                                hasTarget = false;
                                navAgent.avoidRadius = .15f;
                            }
                            // attack now
                            timeUpdate += Time.deltaTime;
                            // With atkInterval 1.5, Attack fires on the first frame where the sum
                            // passes 1.5; the timer resets to 0, and the overshoot is discarded.
                            if (timeUpdate > atkInterval) {
                                timeUpdate = 0;
                                Attack();
                            }
                            break;
                        }
                }

                //Ensure that the hero in the right of sreen flip
                if (target.transform.position.x < myTransform.position.x) {
                    if (!m_Animation.skeleton.FlipX) {
                        m_Animation.skeleton.FlipX = true;
                    }
                }
                else {
                    if (m_Animation.skeleton.FlipX) {
                        m_Animation.skeleton.FlipX = false;
                    }
                }

                //The z-axis of character
                transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.y);
            }
        }
        #endregion
    }

    private void OnDestinationInvalid() {
    }
    /// <summary>
    /// Arrival always sets Idle. The target lock is released only if the trip came from a tap, so
    /// reaching a spot during a chase keeps the lock.
    /// </summary>
    private void OnDestinationReached() {
        currentState = State.Idle;
        if (moveFlag) {
            hasTarget = false;
        }
        moveFlag = false;
        if (!dragonUpChaos) {
            // 到达点击目标后进入静止状态
            if (!vikingAttackSkill3) {
                SetAnimation("wait", true);
            }
        }
        else {
            SetAnimation("wait1", true);
        }
    }

    //Animation Callback
    #region Animation start
    private void OnAnimationStart(Spine.AnimationState state, int trackIndex) {
        // Relies on the state's string form giving the current animation name. Attack and skill
        // animations close the Update gate, and skill animations also block new skill requests.
        string strNameAnim = state.ToString();
        if (strNameAnim.Equals("atk1") || strNameAnim.Equals("atk2") || strNameAnim.Equals("atk3") || strNameAnim.Equals("skill1") || strNameAnim.Equals("skill2") || strNameAnim.Equals("skill3") || strNameAnim.Equals("skill4")) {
            isAnimationRunning = true;
        }
        if (strNameAnim.Equals("skill1") || strNameAnim.Equals("skill2") || strNameAnim.Equals("skill3") || strNameAnim.Equals("skill4")) {
            isAnimationSkillRunning = true;
        }
    }
    #endregion

    #region Animation event
    /// <summary>
    /// Damage and spawns happen at the frame marked "event" inside the animation rather than when
    /// it starts; the current animation name tells EventAttack which attack it is.
    /// </summary>
    private void OnAnimationEvent(Spine.AnimationState state, int trackIndex, Spine.Event e) {
        if (e.ToString().Equals("event")) {
            EventAttack(state.ToString());
        }
    }
    #endregion

    #region Animation complete
    private void OnAnimationComplete(Spine.AnimationState state, int trackIndex, int loopCount) {
        // Any completion clears the gate, including each loop of "wait" or "run".
        isAnimationRunning = false;
        string strNameAnim = state.ToString();
        if (strNameAnim.Equals("skill1") ||
            strNameAnim.Equals("skill2") ||
            strNameAnim.Equals("skill3") ||
            strNameAnim.Equals("skill4") ||
            strNameAnim.Equals("die1")) {
            // "die1" also clears the skill flag, because 90007's forced "die1" replaces its skill4
            // animation, whose own completion never fires.
            isAnimationSkillRunning = false;
        }
        switch (strNameAnim) {
            case "atk1": {
                    if (!dragonUpChaos) {
                        SetAnimation("wait", true);
                    }
                    else {
                        SetAnimation("wait1", true);
                    }
                }
                break;
            case "atk2": {
                    if (!dragonUpChaos) {
                        SetAnimation("wait", true);
                    }
                    else {
                        SetAnimation("wait1", true);
                    }
                }
                break;
            case "atk3": {
                    if (!dragonUpChaos) {
                        SetAnimation("wait", true);
                    }
                    else {
                        SetAnimation("wait1", true);
                    }
                }
                break;
            case "skill1": {
                    if (!dragonUpChaos) {
                        SetAnimation("wait", true);
                    }
                    else {
                        SetAnimation("wait1", true);
                    }
                }
                break;
            case "skill2": {
                    if (!dragonUpChaos) {
                        SetAnimation("wait", true);
                    }
                    else {
                        SetAnimation("wait1", true);
                    }
                }
                break;
            case "skill3": {
                    // Ends 90003's skill 3, so Update goes back to the animation gate and the
                    // state machine.
                    vikingAttackSkill3 = false;
                    if (!dragonUpChaos) {
                        SetAnimation("wait", true);
                    }
                    else {
                        SetAnimation("wait1", true);
                    }
                }
                break;
            case "skill4": {
                    if (!dragonUpChaos) {
                        SetAnimation("wait", true);
                    }
                    else {
                        SetAnimation("wait1", true);
                    }
                }
                break;
            // The normal death animation finishes by destroying the hero.
            case "die": {
                    isChaosing = false;
                    Destroy(gameObject);
                }
                break;
            case "die1": {
                    isChaosing = false;
                    // "die1" ends 90007's form: the flags are cleared first, so the following
                    // check always picks "wait".
                    dragonUpChaos = false;
                    if (!dragonUpChaos) {
                        SetAnimation("wait", true);
                    }
                    else {
                        SetAnimation("wait1", true);
                    }
                }
                break;
        }
    }
    #endregion

    /// <summary>
    /// The target's death clears every reference to it and releases the lock, so FindTarget can
    /// search again.
    /// </summary>
    private void OnTargetDeath(object sender, EventArgs e) {
        target = null;
        targetIEffect = null;
        targetIHealth = null;
        targetIDeath = null;
        hasTarget = false;
    }

    /// <summary>
    /// 展示自动播放时的动画
    /// </summary>
    private void Attack() {
        // Attack only picks the animation; damage is applied later by EventAttack when the
        // animation's "event" key fires.
        if (target == null) {
            return;
        }

        switch (idPlayer) {
            case "90001":
                SetAnimation("atk1", false);
                break;
            case "90002":
                // 90002 uses atk1 (ranged) when farther than 0.2 × atkRange in x and atk2 (melee)
                // when closer; with atkRange 1.5 the cutoff is 0.3 units.
                if (GetDistanceX(transform.position, target.transform.position) > atkRange * .2f) {
                    SetAnimation("atk1", false);
                }
                else {
                    SetAnimation("atk2", false);
                }
                break;
            case "90003":
                // Equal weights give atk1 or atk2 with a 50% chance each.
                if (RandomProbability(new int[]{
                                    50,
                                    50
                                }) == 0) {
                    SetAnimation("atk1", false);
                }
                else {
                    SetAnimation("atk2", false);
                }
                break;
            case "90005":
                if (RandomProbability(new int[]{
                                    50,
                                    50
                                }) == 0) {
                    SetAnimation("atk1", false);
                }
                else {
                    SetAnimation("atk2", false);
                }
                break;
            case "90007":
                // In the 90007 form only atk3 plays; EventAttack has no branch for "atk3", so that
                // animation's event deals no damage here.
                if (dragonUpChaos) {
                    SetAnimation("atk3", false);
                }
                else {
                    if (RandomProbability(new int[]{
                                    50,
                                    50
                                }) == 0) {
                        SetAnimation("atk1", false);
                    }
                    else {
                        SetAnimation("atk2", false);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// 展示攻击动画
    /// </summary>
    private void EventAttack(string state) {
        // Reads the name directly, which is the same value stored in idPlayer by Awake.
        switch (gameObject.name) {
            case "90001": {
                    if (targetIHealth != null) {
                        // Random.Range with integers excludes the upper bound, so atkMax + 1 makes
                        // atkMax a possible roll; 10–15 gives any value from 10 to 15.
                        targetIHealth.HitDamage(UnityEngine.Random.Range(atkMin, atkMax + 1), EffectType.blood_red);
                    }
                }
                break;
            case "90002": {
                    if (state.Equals("atk1")) {
                        if (target != null) {
                            // The arrow carries its own damage roll and homes on the target's
                            // transform.
                            var arrow90002 = GameSpawner.Instance.Create(m_Bullet, center.position);
                            arrow90002.GetComponent<bullet_90002>().m_Atk = UnityEngine.Random.Range(atkMin, atkMax + 1);
                            arrow90002.GetComponent<bullet_90002>().end = target.transform;
                        }
                    }
                    else if (state.Equals("atk2")) {
                        if (targetIHealth != null) {
                            targetIHealth.HitDamage(UnityEngine.Random.Range(atkMin, atkMax + 1), EffectType.blood_red);
                        }
                    }
                    else if (state.Equals("skill3")) {
                        // 90002's skill3 animation spawns the skill-4 effect for
                        // skill4Property.time_action and moves the hero half a unit left in world
                        // space.
                        GameSpawner.Instance.Create(m_EffectSkill4, myTransform.position, skill4Property.time_action);
                        myTransform.position = myTransform.position - new Vector3(.5f, 0, 0);
                    }
                }
                break;
            case "90003": {
                    if (state.Equals("atk1") || state.Equals("atk2")) {
                        if (targetIHealth != null) {
                            targetIHealth.HitDamage(UnityEngine.Random.Range(atkMin, atkMax + 1), EffectType.blood_red);
                        }
                    }
                    else if (state.Equals("skill1")) {
                        if (target != null) {
                            // 90003's skill1 moves the hero onto the target, or 1 unit to the
                            // right when there is none, and spawns the effect there.
                            myTransform.position = target.transform.position;
                            GameSpawner.Instance.Create(m_EffectSkill1, target.transform.position);
                        }
                        else {
                            myTransform.position = myTransform.position + new Vector3(1, 0, 0);
                            GameSpawner.Instance.Create(m_EffectSkill1, myTransform.position);
                        }
                    }
                }
                break;
            case "90005": {
                    if (state.Equals("atk1") || state.Equals("atk2")) {
                        if (target != null) {
                            var arrow90005 = GameSpawner.Instance.Create(m_Bullet, center.position);
                            arrow90005.GetComponent<bullet_90005>().m_Atk = UnityEngine.Random.Range(atkMin, atkMax + 1);
                            arrow90005.GetComponent<bullet_90005>().end = target.transform;
                        }
                    }
                    else if (state.Equals("skill1")) {
                        if (m_TypeOfSkill == 1) {
                            // Places fire_ball fireballs evenly on a 0.5-unit circle starting
                            // straight up and going clockwise: with 4, k = 0, .25, .5, .75 gives
                            // offsets (0,.5), (.5,0), (0,−.5), (−.5,0).
                            for (var i = 0; i < skill1Property.fire_ball; i++) {
                                var k = i * 1f / skill1Property.fire_ball;
                                var ang = k * Mathf.PI * 2;
                                var x = Mathf.Sin(ang) * .5f;
                                var y = Mathf.Cos(ang) * .5f;
                                var pos = new Vector3(x, y, 0) + myTransform.position;
                                var fb = GameSpawner.Instance.Create(m_EffectSkill1, pos);
                                fb.GetComponent<S1_90005>().damage = skill1Property.damage;
                            }
                        }
                        else if (m_TypeOfSkill == 3) {
                            // The beam ends 2 units ahead in the facing direction: flip is +1
                            // unflipped (facing right) and −1 flipped.
                            var flip = !m_Animation.skeleton.FlipX ? 1 : -1;
                            var h = GameSpawner.Instance.Create(m_EffectSkill3, center.position);
                            h.GetComponent<S3_90005>().m_Atk = skill3Property.damage;
                            h.GetComponent<S3_90005>().end = center.position + new Vector3(2f * flip, 0f, 0f);
                        }
                    }
                    else if (state.Equals("skill2")) {
                        // The skill2 animation serves type 2 (a strike on the target or on the
                        // hero, plus a stun on the target when it has IEffect) and type 4 (an
                        // effect dropped from above toward a random point within 1 unit).
                        if (m_TypeOfSkill == 2) {
                            if (target == null) {
                                var icon = GameSpawner.Instance.Create(m_EffectSkill2, myTransform.position);
                                icon.GetComponent<S2_90005>().damage = skill2Property.damage;
                            }
                            else {
                                var icon = GameSpawner.Instance.Create(m_EffectSkill2, target.transform.position);
                                icon.GetComponent<S2_90005>().damage = skill2Property.damage;
                                if (targetIEffect != null) {
                                    targetIEffect.Stun(skill2Property.time_stun);
                                }
                            }
                        }
                        else if (m_TypeOfSkill == 4) {
                            // TransformPoint puts the spawn 4 units behind and 2 up in local
                            // space, and the end point is random within a unit circle around the
                            // hero.
                            var c = GameSpawner.Instance.Create(m_EffectSkill4, myTransform.TransformPoint(-4f, 2f, 0f));
                            c.GetComponent<S4_90005>().end = (Vector3)((Vector2)myTransform.position + UnityEngine.Random.insideUnitCircle * 1f);
                        }
                    }
                }
                break;
            case "90007": {
                    if (state.Equals("atk1") || state.Equals("atk2")) {
                        if (target != null && targetIHealth != null) {
                            targetIHealth.HitDamage(UnityEngine.Random.Range(atkMin, atkMax + 1), EffectType.blood_red);
                        }
                    }
                    else if (state.Equals("skill1")) {
                        var fire = GameSpawner.Instance.Create(m_EffectSkill1, myTransform.position);
                        fire.GetComponent<S1_90007>().damage = skill1Property.damage;
                    }
                    else if (state.Equals("skill2")) {
                        var ice = GameSpawner.Instance.Create(m_EffectSkill2, myTransform.position);
                        ice.GetComponent<S1_90007>().damage = skill2Property.damage;
                    }
                    else if (state.Equals("skill3")) {
                        // The defense bonus is based on defense at cast time, and the same amount
                        // is subtracted when it ends; with def 40 and 50%, def goes up by 20 and
                        // back down by 20 after time_action.
                        int def_save = this.def;

                        StartCoroutine(InvokeMethod(() => {
                            GameSpawner.Instance.Create(m_EffectSkill3, new Vector3(0, 0, 0), myTransform, skill3Property.time_action);
                            this.def = this.def + Mathf.RoundToInt(def_save * (skill3Property.percentage_defense / 100f));
                        }, skill3Property.time_action, 1, () => {
                            this.def = this.def - Mathf.RoundToInt(def_save * (skill3Property.percentage_defense / 100f));
                        }));
                        //自身属性变化
                    }
                    else if (state.Equals("skill4")) {
                        // The form is entered right away and lasts skill3Property.time_action. It
                        // ends by setting isChaosing and calling the Spine state directly, because
                        // SetAnimation would refuse once isChaosing is true.
                        StartCoroutine(InvokeMethod(() => {
                            dragonUpChaos = true;
                            SetAnimation("wait1", true);
                        }, skill3Property.time_action, 1, () => {
                            isChaosing = true;
                            m_Animation.state.SetAnimation(0, "die1", false);
                        }));
                    }
                }
                break;
        }
    }

    // 人物技能
    private void EventAttackSkill(int typeOfSkill) {
        // Maps a skill type (1–4) to each hero's animation and effects. 90001 and 90002 apply most
        // effects right here, while the other heroes only start an animation whose event key does
        // the work in EventAttack.
        switch (typeOfSkill) {
            case 1: {
                    switch (idPlayer) {
                        case "90001": {
                                if (!isAnimationSkillRunning) {
                                    SetAnimation("skill1", false);
                                }

                                // The effect spawns and the stun applies even when the animation
                                // was skipped because another skill was running.
                                var icon = GameSpawner.Instance.Create(m_EffectSkill1, myTransform.position);
                                icon.GetComponent<AttackSkill1>().damage = skill1Property.damage;
                                if (targetIEffect != null) {
                                    targetIEffect.Stun(skill1Property.time_stun);
                                }
                            }
                            break;
                        case "90002": {
                                if (!isAnimationSkillRunning) {
                                    SetAnimation("skill2", false);
                                }

                                // Starts one RainArrow coroutine per arrow; each waits its own
                                // random delay, so the arrows fall scattered in time.
                                for (var i = 0; i < skill1Property.number_arrow; i++) {
                                    StartCoroutine("RainArrow");
                                }
                            }
                            break;
                        case "90003":
                            if (!isAnimationSkillRunning) {
                                SetAnimation("skill1", false);
                            }
                            break;
                        case "90005":
                            if (!isAnimationSkillRunning) {
                                SetAnimation("skill1", false);
                            }
                            break;
                        case "90007":
                            if (!isAnimationSkillRunning) {
                                SetAnimation("skill1", false);
                            }
                            break;
                    }
                }
                break;
            case 2: {
                    switch (idPlayer) {
                        case "90001": {
                                if (!isAnimationSkillRunning) {
                                    SetAnimation("skill3", false);
                                }
                                GameSpawner.Instance.Create(m_EffectSkill2, new Vector3(0, .3f, 0), myTransform, skill2Property.time_action);

                                // With a count of 1, InvokeMethod applies the flag at once, waits
                                // time_action, then clears it.
                                StartCoroutine(InvokeMethod(() => {
                                    hasReflectDamage = true;
                                }, skill2Property.time_action, 1, () => {
                                    hasReflectDamage = false;
                                }));//技能2命名反弹伤害
                            }
                            break;
                        case "90002": {
                                if (!isAnimationSkillRunning) {
                                    SetAnimation("skill1", false);
                                }
                                GameSpawner.Instance.Create(m_EffectSkill2, new Vector3(0, 0, 0), myTransform, skill2Property.time_action);
                                // The interval is restored to the saved value rather than
                                // recalculated; with atkInterval 1.5 and 20%, it drops to 1.2 and
                                // returns to 1.5 after time_action.
                                var atkInterval_save = atkInterval;
                                StartCoroutine(InvokeMethod(() => {
                                    atkInterval = atkInterval - atkInterval * (skill2Property.percentage_atk_speed / 100f);
                                    m_Animation.timeScale = 1.5f;
                                }, skill2Property.time_action, 1, () => {
                                    atkInterval = atkInterval_save;
                                    m_Animation.timeScale = 1;
                                }));
                            }
                            break;
                        case "90003":
                            if (!isAnimationSkillRunning) {
                                SetAnimation("skill2", false);
                            }
                            break;
                        case "90005":
                            if (!isAnimationSkillRunning) {
                                SetAnimation("skill2", false);
                            }
                            break;
                        case "90007":
                            if (!isAnimationSkillRunning) {
                                SetAnimation("skill2", false);
                            }
                            break;
                    }
                }
                break;
            case 3: {
                    switch (idPlayer) {
                        case "90001": {
                                if (!isAnimationSkillRunning) {
                                    SetAnimation("skill2", false);
                                }

                                var icon = GameSpawner.Instance.Create(m_EffectSkill3, myTransform.position);
                                icon.GetComponent<AttackSkill3>().damage = skill3Property.damage;

                                // Heals skill3Property.hp_increase, capped at hp: 90 of 100 plus
                                // 20 gives 100. The health bar is not redrawn here.
                                var hpRecovery = Resources.Load<GameObject>("effect/support/text_hp_recovery");
                                var hp_recovery_icon = GameSpawner.Instance.Create(hpRecovery, new Vector3(0, .5f, 0), this.transform);
                                hp_recovery_icon.SendMessage("SetHpRecovery", skill3Property.hp_increase, SendMessageOptions.DontRequireReceiver);
                                if ((currentHp + skill3Property.hp_increase) >= hp) {
                                    currentHp = hp;
                                }
                                else {
                                    currentHp = currentHp + skill3Property.hp_increase;
                                }
                            }
                            break;
                        case "90002": {
                                if (!isAnimationSkillRunning) {
                                    SetAnimation("skill2", false);
                                }
                                var icon = GameSpawner.Instance.Create(m_EffectSkill3, myTransform.position + new Vector3(2, -.5f, 0));
                                icon.GetComponent<AttackSkill3>().damage = skill3Property.damage;
                            }
                            break;
                        case "90003":
                            // The flag is set before the animation so Update no longer waits on
                            // the animation gate while the skill runs.
                            vikingAttackSkill3 = true;

                            if (!isAnimationSkillRunning) {
                                SetAnimation("skill3", false);
                            }
                            break;
                        case "90005":
                            if (!isAnimationSkillRunning) {
                                SetAnimation("skill1", false);
                            }
                            break;
                        case "90007":
                            if (!isAnimationSkillRunning) {
                                SetAnimation("skill3", false);
                            }
                            break;
                    }
                }
                break;
            case 4: {
                    switch (idPlayer) {
                        case "90001": {
                                if (!isAnimationSkillRunning) {
                                    SetAnimation("skill3", false);
                                }
                                GameSpawner.Instance.Create(m_EffectSkill4, new Vector3(0, .3f, 0), myTransform, skill4Property.time_action);

                                StartCoroutine(InvokeMethod(() => {
                                    hasDecreaseDamage = true;
                                }, skill4Property.time_action, 1, () => {
                                    hasDecreaseDamage = false;
                                }));
                            }
                            break;
                        case "90002": {
                                if (!isAnimationSkillRunning) {
                                    SetAnimation("skill3", false);
                                }
                            }
                            break;
                        case "90003": {
                                // 90003's skill type 4 plays no animation; it swaps the skin and
                                // raises stats by percentages of a snapshot, then subtracts the
                                // same amounts: atkMin 10 with 30% goes to 13 and back to 10.
                                int _atkMin = atkMin;
                                int _atkMax = atkMax;
                                int _def = def;
                                float _atkInterval = atkInterval;
                                float _timeScale = m_Animation.timeScale;

                                StartCoroutine(InvokeMethod(() => {
                                    m_Animation.skeleton.SetSkin("super");
                                    atkMin = atkMin + Mathf.RoundToInt(_atkMin * (skill4Property.percentage_damage / 100f));
                                    atkMax = atkMax + Mathf.RoundToInt(_atkMax * (skill4Property.percentage_damage / 100f));
                                    def = def + Mathf.RoundToInt(_def * (skill4Property.percentage_defense / 100f));
                                    atkInterval = atkInterval - _atkInterval * (skill4Property.percentage_speed / 100f);
                                    m_Animation.timeScale = m_Animation.timeScale + (_timeScale * (skill4Property.percentage_speed / 100f));
                                }, skill4Property.time_action, 1, () => {
                                    m_Animation.skeleton.SetSkin("normal");
                                    atkMin = atkMin - Mathf.RoundToInt(_atkMin * (skill4Property.percentage_damage / 100f));
                                    atkMax = atkMax - Mathf.RoundToInt(_atkMax * (skill4Property.percentage_damage / 100f));
                                    def = def - Mathf.RoundToInt(_def * (skill4Property.percentage_defense / 100f));
                                    atkInterval = atkInterval + _atkInterval * (skill4Property.percentage_speed / 100f);
                                    m_Animation.timeScale = m_Animation.timeScale - (_timeScale * (skill4Property.percentage_speed / 100f));
                                }));
                            }
                            break;
                        case "90005":
                            if (!isAnimationSkillRunning) {
                                SetAnimation("skill2", false);
                            }
                            break;
                        case "90007":
                            if (!isAnimationSkillRunning) {
                                SetAnimation("skill4", false);
                            }
                            break;
                    }
                }
                break;
        }
    }

    /// <summary>
    /// 接口
    /// </summary>
    public void HitDamage(float damage) {
        // Ignored once dead or after the game ends.
        if (isDie || isGameWinLose)
            return;

        if (hasReflectDamage) {
            if (targetIHealth != null) {
                // Weights [p, 100 − p] return index 0 with p% chance; on that roll, the fixed
                // reflect damage is sent to the current target.
                if (RandomProbability(new int[]{
                                    skill2Property.percentage_chance_refect,
                                    100-skill2Property.percentage_chance_refect
                                }) == 0) {
                    targetIHealth.HitDamage(skill2Property.refect_damage);
                }
            }
        }

        if (hasDecreaseDamage) {
            // A damage_decrease of 25 turns 100 incoming into 75 before defense.
            damage = damage - damage * (skill4Property.damage_decrease / 100f);
        }

        // Defense is subtracted only when damage exceeds it: with def 10, a 30 hit costs 20; when
        // damage does not exceed def, the full damage is taken.
        if (damage > def)
            currentHp = currentHp - (damage - def);
        else
            currentHp = currentHp - (damage);

        // At or below zero, the hero dies, and 0 is reported instead of the negative value.
        if (currentHp > 0) {
            UpdateHealthBar();
            GameEventManager.TriggerEvent("OnPlayerHpChanged", new GameEventArgs { Float = currentHp, Integer = hp });
        }
        else {
            DieEventHandler();
            GameEventManager.TriggerEvent("OnPlayerHpChanged", new GameEventArgs { Float = 0, Integer = hp });
        }
    }

    public void HitDamage(float damage, Action<bool> callback) { }

    public void HitDamage(float damage, EffectType effect_type) {
        // Rolls the visual effect first, then applies the damage.
        CreateEffect(effect_type);
        HitDamage(damage);
    }

    private void UpdateHealthBar() {
        // Shifts a unit-wide clip rect left by the missing fraction: 60 of 100 hp gives x = −0.4.
        // Above full it is shown whole.
        if (currentHp < hp) {
            m_ClipHealth.ClipRect = new Rect(-1 + currentHp / hp, 0, 1, 1);
        }
        else {
            m_ClipHealth.ClipRect = new Rect(0, 0, 1, 1);
        }

        // Shows the bar only if it was hidden and schedules it to hide 0.5 s later; hits while it
        // is visible do not extend that time.
        if (!m_ClipHealth.transform.parent.gameObject.activeSelf) {
            m_ClipHealth.transform.parent.gameObject.SetActive(true);
            CancelInvoke("DisableHealthBar");
            Invoke("DisableHealthBar", .5f);
        }
    }

    private void DisableHealthBar() {
        m_ClipHealth.transform.parent.gameObject.SetActive(false);
    }

    /// <summary>
    /// The collider is disabled so the hero is no longer hit or found by searches; the "die"
    /// animation's completion destroys the object.
    /// </summary>
    public void DieEventHandler() {
        isDie = true;
        gameObject.GetComponent<BoxCollider2D>().enabled = false;

        navAgent.SetDestination(myTransform.position);
        SetAnimation("die", false);
        target = null;
        m_ClipHealth.ClipRect = new Rect(-1, 0, 1, 1);

        // Removes the hero from the controller's camp list before notifying OnKilled subscribers
        // and the event system.
        scrGameController.listCampA.Remove(gameObject);
        if (OnKilled != null) {
            OnKilled(this, new EventArgs());
        }

        GameEventManager.TriggerEvent("OnPlayerBornAndDied", new GameEventArgs { String = "died" });
    }

    /// <summary>
    /// 产生血
    /// </summary>
    private void CreateEffect(EffectType effect_type) {
        // Only about half of the hits show blood.
        if (UnityEngine.Random.value < 0.5f) {
            switch (effect_type) {
                case EffectType.blood_red: {
                        var t = spawnPool.Spawn(GameResources.Instance.m_Resources["blood_red"]);
                        t.transform.position = transform.TransformPoint(0, .15f, 0);
                    }
                    break;
                case EffectType.blood_white: {
                        var t = spawnPool.Spawn(GameResources.Instance.m_Resources["blood_white"]);
                        t.transform.position = transform.TransformPoint(0, .15f, 0);
                    }
                    break;
            }
        }
    }

    #region 协程
    private IEnumerator RainArrow() {
        // Random start delay of 0.1–0.5 s for each arrow of the volley.
        yield return new WaitForSeconds(UnityEngine.Random.Range(0.1f, 0.5f));
        var arrow90002 = GameSpawner.Instance.Create(m_EffectSkill1, center.position);
        arrow90002.GetComponent<skill1_bullet_90002>().m_Atk = skill1Property.damage;
        // Each arrow lands within 0.25 units of a point 2 units ahead in local space.
        arrow90002.GetComponent<skill1_bullet_90002>().end = (Vector3)((Vector2)myTransform.TransformPoint(2f, 0f, 0f) + UnityEngine.Random.insideUnitCircle * .25f);
    }
    #endregion

    #region 几率计算
    /// <summary>
    /// Weighted pick: returns the index whose share of the total contains a random point.
    /// </summary>
    private int RandomProbability(int[] probs) {
        int total = 0;

        foreach (int elem in probs) {
            total += elem;
        }

        // With [30, 70], a point of 45 is not below 30, so 30 is subtracted, and 15 < 70 returns
        // 1.
        float randomPoint = UnityEngine.Random.value * total;

        for (int i = 0; i < probs.Length; i++) {
            if (randomPoint < probs[i])
                return i;
            else
                randomPoint -= probs[i];
        }
        // Reached only when the point equals the total or all weights are zero; in both cases the
        // last index is returned.
        return probs.Length - 1;
    }
    #endregion

    #region 扩展方法
    /// <summary>
    /// Calls method, waits interval, and repeats invokeCount times; a count of 0 does nothing.
    /// </summary>
    IEnumerator InvokeMethod(Action method, float interval, int invokeCount) {
        var i = 0;

        while (i < invokeCount) {
            method();
            yield return new WaitForSeconds(interval);
            i++;
        }
    }

    /// <summary>
    /// Same loop, then runs complete after the last wait; with a count of 1 this applies a change,
    /// holds it for interval seconds, then reverts it.
    /// </summary>
    IEnumerator InvokeMethod(Action method, float interval, int invokeCount, Action complete) {
        var i = 0;

        while (i < invokeCount) {
            method();
            yield return new WaitForSeconds(interval);
            i++;
        }
        complete();
    }
    #endregion

    #region 取距离
    /// <summary>
    /// Horizontal gap only; y and z are ignored.
    /// </summary>
    private float GetDistanceX(Vector3 current, Vector3 target) {
        return Math.Abs(current.x - target.x);
    }
    #endregion

    #region 状态数据

    /// <summary>
    /// Saved values and coroutine handles let a repeated buff undo the running one before starting
    /// again, so effects do not stack.
    /// </summary>
    private GameObject wrathup_resource;
    private GameObject wrathup;

    int m_AtkMin_save;
    int m_AtkMax_save;
    IEnumerator wrathup_IEnumerator;

    private GameObject speedup_resource;
    private GameObject speedup;
    float m_AttackInterval_save;
    IEnumerator speedup_IEnumerator;

    IEnumerator hprecovery_IEnumerator;
    private GameObject hprecovery_resource;
    private GameObject hprecovery;

    int m_Def_save;
    int m_MistCount;
    #endregion

    #region 状态
    public void Thunder() {
    }

    public void Poison() {
    }

    public void Freeze() {
    }

    public void Wrathup() {
        // A repeat cast first restores the saved attack, removes the old effect and stops the old
        // coroutine.
        if (wrathup_IEnumerator != null) {
            wrathup_resource = null;
            atkMin = m_AtkMin_save;
            atkMax = m_AtkMax_save;
            Destroy(wrathup);
            StopCoroutine(wrathup_IEnumerator);
        }

        wrathup_resource = Resources.Load<GameObject>("effect/prop/wrathup");
        wrathup = GameSpawner.Instance.Create(wrathup_resource, Vector3.zero, transform);
        m_AtkMin_save = atkMin;
        m_AtkMax_save = atkMax;
        // Multiplies attack by 1.6 for 8 seconds: 10–15 becomes 16–24, then returns to the saved
        // values.
        wrathup_IEnumerator = InvokeMethod(() => {
            atkMin = Mathf.RoundToInt(atkMin * 1.6f);
            atkMax = Mathf.RoundToInt(atkMax * 1.6f);
        }, 8f, 1, () => {
            atkMin = m_AtkMin_save;
            atkMax = m_AtkMax_save;
            Destroy(wrathup);
        });

        StartCoroutine(wrathup_IEnumerator);
    }

    public void Speedup() {
        // A repeat cast restores the saved interval and a time scale of 1 before reapplying.
        if (speedup_IEnumerator != null) {
            speedup_resource = null;
            m_Animation.timeScale = 1;
            atkInterval = m_AttackInterval_save;
            Destroy(speedup);
            StopCoroutine(speedup_IEnumerator);
        }

        speedup_resource = Resources.Load<GameObject>("effect/prop/speedup");
        speedup = GameSpawner.Instance.Create(speedup_resource, Vector3.zero, transform);
        m_AttackInterval_save = atkInterval;
        // Halves the attack interval and doubles the animation speed for 8 seconds; the end resets
        // the time scale to 1, not to its earlier value.
        speedup_IEnumerator = InvokeMethod(() => {
            atkInterval = atkInterval / 2;
            m_Animation.timeScale = m_Animation.timeScale * 2;
        }, 8f, 1, () => {
            atkInterval = m_AttackInterval_save;
            m_Animation.timeScale = 1;
            Destroy(speedup);
        });

        StartCoroutine(speedup_IEnumerator);
    }

    public void HpRecovery() {
        // A restart stops the previous healing series and removes its text effect.
        if (hprecovery_IEnumerator != null) {
            hprecovery_resource = null;
            Destroy(hprecovery);
            StopCoroutine(hprecovery_IEnumerator);
        }

        hprecovery_resource = Resources.Load<GameObject>("effect/support/text_hp_recovery");
        // Heals scrGameController.hp_recovery time_action_hp_recovery times, one step every
        // time_step_hp_recovery seconds, and caps each heal at hp.
        hprecovery_IEnumerator = InvokeMethod(() => {
            hprecovery = GameSpawner.Instance.Create(hprecovery_resource, new Vector3(0, .5f, 0), transform);
            hprecovery.SendMessage("SetHpRecovery", scrGameController.hp_recovery, SendMessageOptions.DontRequireReceiver);
            if ((currentHp + scrGameController.hp_recovery) >= hp) {
                currentHp = hp;
            }
            else {
                currentHp = currentHp + scrGameController.hp_recovery;
            }
        }, scrGameController.time_step_hp_recovery, scrGameController.time_action_hp_recovery);

        StartCoroutine(hprecovery_IEnumerator);
    }

    public void Mist() {
        // A counter tracks overlapping mists: only the first one saves defense, so the saved value
        // is the defense from before any mist.
        if (m_MistCount++ == 0)
            m_Def_save = def;
        // Each mist raises the current defense, so overlaps compound: def 20 with 50% becomes 30,
        // then 45 with a second mist.
        StartCoroutine(InvokeMethod(() => {
            def = def + Mathf.RoundToInt(def * (scrGameController.mist_defense / 100f));
        }, scrGameController.mist_time_action, 1, () => {
            // Defense goes back to the saved value only when the last overlapping mist ends; 45
            // returns to 20.
            if (--m_MistCount == 0)
                def = m_Def_save;
        }));
    }

    public void Stun(float time) {
    }
    #endregion
}
