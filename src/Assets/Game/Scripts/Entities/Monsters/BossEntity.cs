/*
 * Drives one boss: it loads stage-scaled stats from the boss table, moves with a PolyNavAgent,
 * plays Spine animations and takes and deals damage. Before the "OnLastWay" event, Update runs a
 * guard mode: the boss holds a leash around its spawn point, wanders when no collider is nearby
 * and fights whatever it finds within reach. After that event, Update runs a state machine
 * instead, and the FindTarget coroutine feeds it targets from the game controller every quarter
 * second. Attacks only choose an animation, and the Spine "event" key in that animation applies
 * the damage through IAttack. Death plays "die", raises both death events and fires
 * "OnGameWinLose", which freezes every boss through isGameWinLose.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Spine.Unity;
using PathologicalGames;

public class BossEntity : MonoBehaviour, IHealth, IDeath {
    /// <summary>
    /// Only CaseLastWay and FindTarget read these states; guard mode ignores currentState.
    /// </summary>
    public enum State {
        Searching,
        Idle,
        Chasing,
        Attacking

    }


    /// <summary>
    /// Die raises both events, OnDeath first and then OnKilled with this boss as sender.
    /// </summary>
    public event Action OnDeath;
    public event EventHandler OnKilled;

    /// <summary>
    /// Map data vào thuộc tính của boss
    /// </summary>
    private void MappingData() {
        // The difficulty multiplier scales hp, attack and defense but not range, speed, interval
        // or reward. A mode other than 1 to 3 leaves ratio unchanged.
        if (GameStatic.m_StageModeSelected == 1) {
            ratio = 1f;
        } else if (GameStatic.m_StageModeSelected == 2) {
            ratio = 1.5f;
        } else if (GameStatic.m_StageModeSelected == 3) {
            ratio = 2f;
        }

        bossDatabase = DataBoss.bossDictionary[id];

        // Example: a table hp of 1000 in mode 2 gives RoundToInt(1000 * 1.5) = 1500.
        hp = Mathf.RoundToInt(bossDatabase.hp * ratio);
        atkMin = Mathf.RoundToInt(bossDatabase.attack_min * ratio);
        atkMax = Mathf.RoundToInt(bossDatabase.attack_max * ratio);
        def = Mathf.RoundToInt(bossDatabase.defense * ratio);
        atkRange = bossDatabase.attack_area;
        atkSearch = bossDatabase.attack_search;
        moveSpeed = bossDatabase.move_speed;
        atkInterval = bossDatabase.attack_interval;
        awardGold = bossDatabase.kill_reward;

        // OnEnable calls this method, so each enable restores full health.
        currentHp = hp;
    }

    /// <summary>
    /// Caches the transform and the nav agent here because Unity runs Awake before OnEnable, and
    /// OnEnable needs navAgent to hook its callbacks.
    /// </summary>
    void Awake() {
        myTransform = transform;
        navAgent = GetComponent<PolyNavAgent>();
    }

    /// <summary>
    /// Start runs after OnEnable, so moveSpeed and atkRange already hold the mapped values when the
    /// agent is tuned.
    /// </summary>
    void Start() {
        navAgent.maxSpeed = moveSpeed;
        navAgent.avoidRadius = 0.2f;
        navAgent.lookAheadDistance = 0.5f;
        // The agent stops a quarter of the attack range short of its goal. With atkRange 2 it
        // halts 0.5 units away.
        navAgent.stoppingDistance = atkRange / 4;
        // Inverts a mask of five layers, so the OverlapCircle searches only hit colliders on any
        // other layer, such as the soldiers' layer.
        ignoreLayerMask = ~(1 << LayerMask.NameToLayer("Default") |
                            1 << LayerMask.NameToLayer("Obstacle_Layer") |
                            1 << LayerMask.NameToLayer("Monster_Layer") |
                            1 << LayerMask.NameToLayer("BulletMonster_Layer") |
                            1 << LayerMask.NameToLayer("BulletSoldier_Layer"));

        // Spine callbacks drive damage timing and return to "wait"; OnDestroy removes them.
        skeletonAnimation.state.Event += OnAnimationEvent;
        skeletonAnimation.state.Complete += OnAnimationComplete;

        // m_StartPosition is the home point used for the leash, for wandering and for retreats.
        // m_FirstPosition sits 0.5 right and 0.25 below it.
        m_StartPosition = myTransform.position;
        m_FirstPosition = m_StartPosition + new Vector3(0.5f, -0.25f, 0);

        // The coroutine runs for the object's whole life but picks targets only after "OnLastWay".
        StartCoroutine(FindTarget());
        // CreateHitType and CreateEffect use this pool, so hits that arrive before Start would
        // have no pool to spawn from.
        spawnPool = PoolManager.Pools["PoolManager"];
    }


    /// <summary>
    /// Reloads stats, then subscribes to game-wide events and agent callbacks. OnDisable undoes
    /// these same subscriptions, so a disable followed by an enable does not register them twice.
    /// </summary>
    void OnEnable() {
        MappingData();

        GameEventManager.StartListening("OnLastWay", OnLastWay);
        GameEventManager.StartListening("OnGameWinLose", OnGameWinLose);

        navAgent.OnDestinationInvalid += OnDestinationInvalid;
        navAgent.OnDestinationReached += OnDestinationReached;
    }

    void OnDisable() {
        GameEventManager.StopListening("OnLastWay", OnLastWay);
        GameEventManager.StopListening("OnGameWinLose", OnGameWinLose);

        navAgent.OnDestinationInvalid -= OnDestinationInvalid;
        navAgent.OnDestinationReached -= OnDestinationReached;
    }

    /// <summary>
    /// Detaches from Spine and from the current target's OnKilled, so a dead target can no longer
    /// call into a destroyed boss.
    /// </summary>
    public void OnDestroy() {

        skeletonAnimation.state.Event -= OnAnimationEvent;
        skeletonAnimation.state.Complete -= OnAnimationComplete;
        if (death != null)
            death.OnKilled -= OnTargetDeath;
    }

    void OnDestinationInvalid() {

    }
    /// <summary>
    /// In guard mode, isReached marks a move that should end in idling. When the agent arrives, the
    /// target is dropped and "wait" loops.
    /// </summary>
    void OnDestinationReached() {
        if (!isLastWay && isReached) {
            target = null;
            isReached = false;
            SetAnimation("wait", true);
        }

        if (onceAttack && Vector2.Distance(myTransform.position, m_StartPosition) < 0.5f) {
            onceAttack = false;
        }
    }

    void OnLastWay(GameEventArgs arg0) {
        isLastWay = true;
    }

    void OnGameWinLose(GameEventArgs arg0) {
        isGameWinLose = true;
    }

    /// <summary>
    /// A dead boss or a finished game makes Update do nothing. Otherwise the boss guards its spawn
    /// before "OnLastWay" and hunts after it.
    /// </summary>
    void Update() {
        if (dead || isGameWinLose)
            return;

        if (isLastWay) {
            CaseLastWay();
        } else {
            CaseNotLastWay();
        }
    }

    /// <summary>
    /// Guard mode: scans a circle around center and, while nothing is there, wanders near home
    /// every 3 seconds. Once a collider is found, it chases, attacks or retreats based on
    /// horizontal distance and the leash.
    /// </summary>
    void CaseNotLastWay() {
        // The search circle has radius atkSearch * 3. With atkSearch 1.5 it reaches 4.5 units from
        // center.
        Collider2D targetInSearchRange = Physics2D.OverlapCircle(center.position, atkSearch * 3, ignoreLayerMask);

        if (targetInSearchRange == null) {
            // Idle time adds up only while the circle is empty. After more than 3 seconds the boss
            // walks to a random point within 1.2 units of home.
            timeWait += Time.deltaTime;

            if (timeWait > 3) {
                timeWait = 0;
                isReached = true;
                Vector2 newPosition = (Vector2)m_StartPosition + UnityEngine.Random.insideUnitCircle * 1.2f;
                navAgent.SetDestination(newPosition);
                SetAnimation("run", true);

                if (newPosition.x < myTransform.position.x) {
                    skeletonAnimation.skeleton.FlipX = true;
                } else {
                    skeletonAnimation.skeleton.FlipX = false;
                }
            }
        } else if (target == null) {
            // The target is only replaced after it is cleared. A locked target stays locked even
            // if it leaves the search circle.
            target = targetInSearchRange.gameObject;
            healthTarget = target.GetComponent<IHealth>();
            enemy = target.GetComponent<SoldierEntity>();
            // Unsubscribes from the previous target before subscribing to the new one, so one boss
            // never listens to two targets' deaths.
            if (death != null)
                death.OnKilled -= OnTargetDeath;
            death = target.GetComponent<IDeath>();
            if (death != null) {
                death.OnKilled += OnTargetDeath;
            }
        }

        if (target != null) {
            // Leash: the boss engages only while the target is right of home.x - atkSearch * 3.
            // Further left, it returns home instead.
            if (target.transform.position.x > m_StartPosition.x - atkSearch * 3) {
                // Farther than atkRange horizontally, the boss chases the target's current
                // position each frame.
                if (GetDistanceX(myTransform.position, target.transform.position) > atkRange) {
                    SetAnimation("run", true);
                    navAgent.SetDestination(target.transform.position);
                } else if (GetDistanceX(myTransform.position, target.transform.position) > atkSearch) {
                    isReached = true;
                    SetAnimation("run", true);
                    navAgent.SetDestination(m_StartPosition);
                    target = null;
                    // Seeding the timer with 3 lets the next engagement strike at once whenever
                    // atkInterval is below 3. With atkInterval 1.5, the first in-range frame
                    // attacks.
                    timeUpdate = 3;
                } else {
                    // Within atkSearch, the timer counts up and an attack starts each time it
                    // passes atkInterval. Between attacks the agent is held at its own position.
                    timeUpdate += Time.deltaTime;
                    if (timeUpdate > atkInterval) {
                        timeUpdate = 0;
                        Attack();
                    } else {
                        navAgent.SetDestination(myTransform.position);
                    }
                }

                // The target may have been cleared in the retreat branch above, so it is checked
                // again before flipping.
                if (target != null) {
                    if (target.transform.position.x < myTransform.position.x) {
                        skeletonAnimation.skeleton.FlipX = true;
                    } else {
                        skeletonAnimation.skeleton.FlipX = false;
                    }
                }
            } else {
                // Beyond the leash, the boss walks toward m_FirstPosition while its X is more than
                // 0.05 from home. Once within that distance, it idles, drops the target and
                // reseeds the attack timer.
                if (GetDistanceX(myTransform.position, m_StartPosition) > 0.05f) {
                    isReached = true;
                    SetAnimation("run", true);
                    navAgent.SetDestination(m_FirstPosition);
                } else {
                    SetAnimation("wait", true);
                    navAgent.SetDestination(myTransform.position);
                    target = null;
                    timeUpdate = 3;
                }
            }

            // Copies Y into Z so each boss's depth follows its height on screen.
            transform.position = new Vector3(myTransform.position.x, myTransform.position.y, myTransform.position.y);
        }
    }

    /// <summary>
    /// Hunt mode after "OnLastWay": FindTarget supplies the target and sets Chasing, and this
    /// method runs the matching behaviour each frame. Idle and Searching hold still.
    /// </summary>
    void CaseLastWay() {
        if (target != null) {
            if (currentState == State.Idle) {
                SetAnimation("wait", true);
                navAgent.SetDestination(myTransform.position);
            } else if (currentState == State.Searching) {
                SetAnimation("wait", true);
                navAgent.SetDestination(myTransform.position);
            } else if (currentState == State.Chasing) {
                // Chasing re-paths to the target every frame until something is within atkRange.
                SetAnimation("run", true);
                navAgent.SetDestination(target.transform.position);

                //Tìm có target trong tầm chém không
                if (!hasTarget) {
                    // The overlap can hit any collider outside the ignored layers, not just the
                    // target. The boss still binds to the chased target.
                    Collider2D targetInAttackRange = Physics2D.OverlapCircle(center.position, atkRange, ignoreLayerMask);

                    //Nếu có target thì ngừng di chuyển và chém
                    if (targetInAttackRange != null) {
                        hasTarget = true;
                        SetAnimation("wait", true);
                        // Turning off avoidance keeps the agent from sidestepping nearby units
                        // while it stands and attacks.
                        navAgent.avoidRadius = 0f;
                        navAgent.SetDestination(myTransform.position);
                        healthTarget = target.GetComponent<IHealth>();
                        enemy = target.GetComponent<SoldierEntity>();
                        if (death != null)
                            death.OnKilled -= OnTargetDeath;
                        death = target.GetComponent<IDeath>();
                        if (death != null) {
                            death.OnKilled += OnTargetDeath;
                        }
                        // Attacking is left only through OnTargetDeath, which sets Idle.
                        currentState = State.Attacking;
                    }
                }
            } else if (currentState == State.Attacking) {
                // A target more than atkSearch away clears hasTarget, so the next FindTarget pass
                // can pick again. Attacks keep timing meanwhile.
                if (GetDistanceX(myTransform.position, target.transform.position) > atkSearch) {
                    hasTarget = false;
                    navAgent.avoidRadius = 0.2f;
                }
                timeUpdate += Time.deltaTime;
                if (timeUpdate > atkInterval) {
                    timeUpdate = 0;
                    Attack();
                }
            }

            if (target.transform.position.x < myTransform.position.x) {
                skeletonAnimation.skeleton.FlipX = true;
            } else {
                skeletonAnimation.skeleton.FlipX = false;
            }

            transform.position = new Vector3(myTransform.position.x, myTransform.position.y, myTransform.position.y);
        } else {
            // FindTarget can set target back to null when the controller finds nothing. The boss
            // then idles on the spot.
            hasTarget = false;
            SetAnimation("wait", true);
            navAgent.SetDestination(myTransform.position);
        }
    }

    /// <summary>
    /// Picks an attack animation by boss id, using weighted odds through RandomProbability. An id
    /// that is not listed plays nothing. Damage is applied later, by the animation's Spine event.
    /// </summary>
    void Attack() {
        switch (id) {
            case "20001":
                SetAnimation("atk1", false);
                break;
            case "20002":
                SetAnimation("atk1", false);
                break;
            case "20003":
                SetAnimation("atk1", false);
                break;
            case "20004":
                // Weights {90, 10}: atk1 90% of the time and skill1 10%.
                switch (RandomProbability(new int[] { 90, 10 })) {
                    case 0:
                        SetAnimation("atk1", false);
                        break;
                    case 1:
                        SetAnimation("skill1", false);
                        break;
                }
                break;
            case "20005":
                SetAnimation("atk1", false);
                break;
            case "20006":
                SetAnimation("atk1", false);
                break;
            case "20007":
                if (RandomProbability(new int[] { 90, 10 }) == 0) {
                    SetAnimation("atk1", false);
                } else {
                    SetAnimation("skill1", false);
                }
                break;
            case "20008":
                // Weights {45, 45, 10}: atk1 45%, atk2 45% and skill1 10%.
                switch (RandomProbability(new int[] { 45, 45, 10 })) {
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
            case "20009":
                switch (RandomProbability(new int[] { 50, 50 })) {
                    case 0:
                        SetAnimation("atk1", false);
                        break;
                    case 1:
                        SetAnimation("skill1", false);
                        break;

                }
                break;
            case "20010":
                switch (RandomProbability(new int[] { 50, 50 })) {
                    case 0:
                        SetAnimation("atk1", false);
                        break;
                    case 1:
                        SetAnimation("atk2", false);
                        break;

                }
                break;
            case "20011":
                switch (RandomProbability(new int[] { 50, 50 })) {
                    case 0:
                        SetAnimation("atk1", false);
                        break;
                    case 1:
                        SetAnimation("atk2", false);
                        break;

                }
                break;
            case "20012":
                SetAnimation("atk1", false);
                break;
            case "20013":
                SetAnimation("atk1", false);
                break;
            case "20014":
                switch (RandomProbability(new int[] { 40, 40, 20 })) {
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
            case "20015":
                switch (RandomProbability(new int[] { 80, 20 })) {
                    case 0:
                        SetAnimation("atk1", false);
                        break;
                    case 1:
                        SetAnimation("skill1", false);
                        break;

                }
                break;
            case "20016":
                switch (RandomProbability(new int[] { 50, 50 })) {
                    case 0:
                        SetAnimation("atk1", false);
                        break;
                    case 1:
                        SetAnimation("skill1", false);
                        break;

                }
                break;
            case "20017":
                switch (RandomProbability(new int[] { 40, 40, 20 })) {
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
            case "20018":
                switch (RandomProbability(new int[] { 80, 20 })) {
                    case 0:
                        SetAnimation("atk1", false);
                        break;
                    case 1:
                        SetAnimation("skill1", false);
                        break;

                }
                break;
            case "20019":
                switch (RandomProbability(new int[] { 50, 50 })) {
                    case 0:
                        SetAnimation("atk1", false);
                        break;
                    case 1:
                        SetAnimation("atk2", false);
                        break;

                }
                break;
            case "20020":
                SetAnimation("atk1", false);
                break;
            case "20021":
                SetAnimation("atk1", false);
                break;
            case "20022":
                switch (RandomProbability(new int[] { 50, 50 })) {
                    case 0:
                        SetAnimation("atk1", false);
                        break;
                    case 1:
                        SetAnimation("atk2", false);
                        break;

                }
                break;
            case "20023":
                switch (RandomProbability(new int[] { 50, 50 })) {
                    case 0:
                        SetAnimation("atk1", false);
                        break;
                    case 1:
                        SetAnimation("atk2", false);
                        break;

                }
                break;
            case "20024":
                switch (RandomProbability(new int[] { 50, 50 })) {
                    case 0:
                        SetAnimation("atk1", false);
                        break;
                    case 1:
                        SetAnimation("atk2", false);
                        break;

                }
                break;
            case "20025":
                switch (RandomProbability(new int[] { 50, 50 })) {
                    case 0:
                        SetAnimation("atk1", false);
                        break;
                    case 1:
                        SetAnimation("atk2", false);
                        break;

                }
                break;
            case "20026":
                switch (RandomProbability(new int[] { 80, 20 })) {
                    case 0:
                        SetAnimation("atk1", false);
                        break;
                    case 1:
                        SetAnimation("skill1", false);
                        break;

                }
                break;
            case "20027":
                switch (RandomProbability(new int[] { 40, 40, 20 })) {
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
            case "20028":
                SetAnimation("atk1", false);

                break;
            case "20029":
                switch (RandomProbability(new int[] { 80, 20 })) {
                    case 0:
                        SetAnimation("atk1", false);
                        break;
                    case 1:
                        SetAnimation("skill1", false);
                        break;

                }
                break;
            case "20030":
                switch (RandomProbability(new int[] { 50, 50 })) {
                    case 0:
                        SetAnimation("atk1", false);
                        break;
                    case 1:
                        SetAnimation("atk2", false);
                        break;

                }
                break;
        }
    }

    /// <summary>
    /// Set animation
    /// </summary>
    /// <param name="strNameAnim"></param>
    /// <param name="loop"></param>
    void SetAnimation(string strNameAnim, bool loop) {
        // Compares against the animation state's text and skips the call when it matches, so a
        // looping "run" or "wait" is not restarted each frame.
        if (skeletonAnimation.state.ToString() != strNameAnim) {
            skeletonAnimation.state.SetAnimation(0, strNameAnim, loop);
        }
    }

    /// <summary>
    /// Only a Spine event named "event" deals damage. The IAttack component is fetched once on
    /// first use and receives the current animation's text, so one component can handle every
    /// attack animation.
    /// </summary>
    void OnAnimationEvent(Spine.AnimationState state, int trackIndex, Spine.Event e) {
        if (e.ToString() == "event") {

            if (attack == null) {
                attack = GetComponent<IAttack>();
            }
            attack.TakeDamage(state.ToString());
        }
    }

    /// <summary>
    /// Each attack or skill animation returns to a looping "wait" when it finishes.
    /// </summary>
    void OnAnimationComplete(Spine.AnimationState state, int trackIndex, int loopCount) {
        switch (state.ToString()) {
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
                SetAnimation("wait", true);
                break;
            case "skill2":
                SetAnimation("wait", true);
                break;
            case "skill3":
                SetAnimation("wait", true);
                break;
            // Finishing "die" destroys the boss, which runs OnDestroy and its unsubscribes.
            case "die":
                Destroy(gameObject);
                break;
        }
    }

    /// <summary>
    /// Polls every 0.25 seconds until the game ends. After "OnLastWay", and only while no target is
    /// held in range, it asks the controller for a target from listCampA.
    /// </summary>
    IEnumerator FindTarget() {
        float refreshRate = 0.25f;

        currentState = State.Searching;

        while (!isGameWinLose) {
            if (isLastWay && !hasTarget) {
                // The result overwrites target even when it is null, which sends CaseLastWay to
                // its idle branch.
                target = gameController.FindTarget(gameObject, gameController.listCampA);
                if (target != null) {
                    currentState = State.Chasing;
                }
            }
            yield return new WaitForSeconds(refreshRate);
        }
    }

    /// <summary>
    /// Khi target chết xử lý logic
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void OnTargetDeath(System.Object sender, EventArgs e) {
        //Nếu đang di chuyển từ ngoài vào thì quay về chỗ cũ
        if (onceAttack) {
            // When onceAttack is set, the boss clears its target and runs home, facing the way it
            // walks.
            onceAttack = false;
            target = null;
            hasTarget = false;
            navAgent.SetDestination(m_StartPosition);
            SetAnimation("run", true);
            if (m_StartPosition.x < myTransform.position.x) {
                skeletonAnimation.skeleton.FlipX = true;
            } else {
                skeletonAnimation.skeleton.FlipX = false;
            }
        } else { //Nếu không thì tìm mục tiêu khác
            // Otherwise it restores avoidance and goes Idle. In hunt mode FindTarget then supplies
            // a new target and sets Chasing; in guard mode the next overlap picks one.
            navAgent.avoidRadius = 0.2f;
            target = null;
            hasTarget = false;
            currentState = State.Idle;
        }
    }

    /// <summary>
    /// Boss tự hủy mình khi không còn máu
    /// </summary>
    public void Die() {
        // Order matters here. dead is set first, so Update and HitDamage stop. The collider is
        // disabled, so triggers and overlaps miss this boss. The boss is removed from listCampB
        // before the listeners hear of the death.
        GameStatic.m_CountBossKilled++;
        dead = true;
        target = null;
        navAgent.Stop();
        // The Destroy call happens only when this animation completes, in OnAnimationComplete.
        SetAnimation("die", false);
        // An X offset of -1 clips the whole bar, showing zero health.
        clipHealth.ClipRect = new Rect(-1f, 0, 1, 1);
        gameObject.GetComponent<Collider2D>().enabled = false;
        gameController.listCampB.Remove(gameObject);

        //Trao award
        UIController.Instance.Gold += awardGold;
        GameSpawner.Instance.Create(Resources.Load<GameObject>("effect/general/kill_reward"), Vector3.zero, transform);

        if (OnDeath != null)
            OnDeath();
        if (OnKilled != null)
            OnKilled(this, new EventArgs());

        // Every boss's OnGameWinLose handler sets isGameWinLose, which stops Update, FindTarget
        // and further damage.
        GameEventManager.TriggerEvent("OnGameWinLose", new GameEventArgs() { Boolean = true });
    }

    void DisableHealthBar() {
        healthBar.SetActive(false);
    }

    void EnableHealthBar() {
        healthBar.SetActive(true);
    }

    void UpdateHealthBar() {
        clipHealth.ClipRect = new Rect(-1f + currentHp / hp, 0, 1, 1);

        if (!clipHealth.transform.parent.gameObject.activeSelf) {
            EnableHealthBar();
            CancelInvoke("DisableHealthBar");
            Invoke("DisableHealthBar", 0.5f);
        }
    }

    /// <summary>
    /// Instance mất máu cho boss
    /// </summary>
    /// <param name="damage"></param>
    public void HitDamage(float damage) {
        // Hits are ignored once the boss is dead or the game has ended. Health at or below 0 calls
        // Die.
        if ((dead == true) || (isGameWinLose == true))
            return;

        if (damage < def) {
            currentHp -= damage;
        } else {
            currentHp -= (damage - def);
        }


        if (currentHp > 0) {
            // The bar shifts left by the share of health lost. With 750 of 1500 hp, X is -1 + 0.5
            // = -0.5.
            clipHealth.ClipRect = new Rect(-1f + currentHp / hp, 0, 1, 1);
        } else {
            Die();
        }
    }

    /// <summary>
    /// Instance mất máu cho boss
    /// </summary>
    /// <param name="damage"></param>
    public void HitDamage(float damage, Action<bool> callback) {
        // Same damage rule as the single-argument overload. The callback runs only on a killing
        // hit, with true, after Die.
        if ((dead == true) || (isGameWinLose == true))
            return;

        if (damage < def) {
            currentHp -= damage;
        } else {
            currentHp -= (damage - def);
        }

        if (currentHp > 0) {
            clipHealth.ClipRect = new Rect(-1f + currentHp / hp, 0, 1, 1);
        } else {
            Die();
            callback(true);
        }
    }

    /// <summary>
    /// Instance mất máu cho boss, tạo hiệu ứng cho boss
    /// </summary>
    /// <param name="damage"></param>
    public void HitDamage(float damage, EffectType effect_type) {
        // Spawns the cosmetic popups first, then applies damage through the single-argument
        // overload.
        CreateHitType(damage);
        CreateEffect(effect_type);

        HitDamage(damage);
    }



    void CreateHitType(float damage) {
        // Shows a popup on about half of the hits.
        if (UnityEngine.Random.value < 0.5f) {
            HitType hittype = HitType.none;

            // (atkMin + atkMax) / 2 is integer division. With 15 and 20 the threshold is 17, and
            // any damage of 17 or more shows "crit".
            if (damage >= (atkMin + atkMax) / 2) {
                hittype = HitType.crit;
            } else {
                // Range(0, 12) returns 0 to 11. Picks 1 and 4 leave the type as none, so those
                // hits show nothing.
                switch (UnityEngine.Random.Range(0, 12)) {
                    case 0:
                        hittype = HitType.bzzt;
                        break;
                    case 1:
                        break;
                    case 2:
                        hittype = HitType.kapow;
                        break;
                    case 3:
                        hittype = HitType.kboom;
                        break;
                    case 4:
                        break;
                    case 5:
                        hittype = HitType.oof;
                        break;
                    case 6:
                        hittype = HitType.pow;
                        break;
                    case 7:
                        hittype = HitType.puff;
                        break;
                    case 8:
                        hittype = HitType.shunt;
                        break;
                    case 9:
                        hittype = HitType.sok;
                        break;
                    case 10:
                        hittype = HitType.whaam;
                        break;
                    case 11:
                        hittype = HitType.zap;
                        break;
                }
            }

            // Each popup comes from the shared pool, is placed 0.3 units above the boss in local
            // space and plays its own animation.
            switch (hittype) {
                case HitType.none:
                    break;
                case HitType.bzzt:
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

    void CreateEffect(EffectType effect_type) {
        // Spawns a blood splash 0.15 units above the boss on about half of the hits. Effect types
        // other than the two below spawn nothing.
        if (UnityEngine.Random.value < 0.5f) {
            switch (effect_type) {
                case EffectType.blood_red:
                    Transform blood_red = spawnPool.Spawn(GameResources.Instance.m_Resources["blood_red"]);
                    blood_red.transform.position = transform.TransformPoint(0, 0.15f, 0);
                    break;
                case EffectType.blood_white:
                    Transform blood_white = spawnPool.Spawn(GameResources.Instance.m_Resources["blood_white"]);
                    blood_white.transform.position = transform.TransformPoint(0, 0.15f, 0);
                    break;
            }
        }
    }

    /// <summary>
    /// Trả về khoảng cách theo trục X
    /// </summary>
    /// <param name="current"></param>
    /// <param name="target"></param>
    /// <returns></returns>
    float GetDistanceX(Vector3 current, Vector3 target) {
        // Only horizontal gaps count, so a target directly above or below is treated as in range.
        return System.Math.Abs(current.x - target.x);
    }

    /// <summary>
    /// Tung xúc xắc, truyền vào mảng các tỉ lệ
    /// </summary>
    /// <param name="probs"></param>
    /// <returns></returns>
    int RandomProbability(int[] probs) {
        // Weighted pick: returns index i with probability probs[i] / sum of all weights.
        int sum = 0;

        foreach (int prob in probs) {
            sum += prob;
        }

        // Example with {90, 10}: the sum is 100. A rand of 95 is not below 90, drops to 5 after
        // subtracting 90, is below 10 and returns 1.
        float rand = UnityEngine.Random.value * sum;

        for (int i = 0; i < probs.Length; i++) {
            if (rand < probs[i]) {
                return i;
            }
            rand -= probs[i];
        }
        // Reached when rand equals the sum, because Random.value can return 1.0. The last index is
        // returned then.
        return probs.Length - 1;
    }

    /// <summary>
    /// Draws the attack range around center in the editor.
    /// </summary>
    void OnDrawGizmos() {
        DebugExtension.DrawCircle(center.position, new Vector3(0, 0, 1), Color.red, atkRange);
    }

    [Header("___Components___")]
    public SkeletonAnimation skeletonAnimation;
    public tk2dClippedSprite clipHealth;
    public GameController gameController;
    public IHealth healthTarget;

    private BossItem bossDatabase;
    private PolyNavAgent navAgent;
    private SoldierEntity enemy;
    private IAttack attack;
    /// <summary>
    /// The current target's death source. It is rewired each time a target is bound, so only one
    /// OnKilled subscription exists.
    /// </summary>
    private IDeath death;

    [Header("___Others___")]
    public Transform center;
    public GameObject healthBar;
    public GameObject target;
    public State currentState;

    /// <summary>
    /// Built in Start. It holds every layer except the five excluded ones.
    /// </summary>
    LayerMask ignoreLayerMask;
    /// <summary>
    /// Home point captured in Start.
    /// </summary>
    Vector3 m_StartPosition;
    Vector3 m_FirstPosition;
    private Transform myTransform;
    private SpawnPool spawnPool;

    [Header("___Properties___")]
    public string id;

    /// <summary>
    /// Set by "OnLastWay". It switches Update from guard mode to hunt mode for good.
    /// </summary>
    bool isLastWay;
    bool isGameWinLose;

    /// <summary>
    /// In hunt mode, true while something is within attack range. It stops FindTarget from
    /// re-targeting.
    /// </summary>
    bool hasTarget;
    /// <summary>
    /// Marks a guard-mode move whose arrival should drop the target and idle.
    /// </summary>
    bool isReached;
    bool onceAttack;
    /// <summary>
    /// Set by Die. It stops Update and makes HitDamage ignore further hits.
    /// </summary>
    bool dead;
    /// <summary>
    /// Seconds counted toward the next attack. Reseeded to 3 when a target is dropped.
    /// </summary>
    float timeUpdate;
    /// <summary>
    /// Seconds spent with an empty search circle, counted toward the next wander.
    /// </summary>
    float timeWait;
    /// <summary>
    /// A float, so currentHp / hp in the bar math is float division.
    /// </summary>
    float currentHp;
    float ratio;

    /// <summary>
    /// These stats are overwritten by MappingData on each enable, so Inspector values do not last.
    /// </summary>
    public int hp;              //Máu boss
    public int atkMin;          //Sát thương tối thiểu boss
    public int atkMax;          //Sát thương tối đa boss
    public int def;             //Độ kiên cố của boss
    public float atkRange;      //Tầm chiêu thước
    public float atkSearch;     //Tìm mục tiêu tầm
    public float reachRange;    //Phạm vi tới đích 
    public float moveSpeed;     //Tốc độ di chuyển
    public float atkInterval;   //Thời gian giữa hai nhát đánh
    public int awardGold;           //Vàng thưởng

    static Dictionary<string, int> fx;

    static Dictionary<string, int> fy;
}
