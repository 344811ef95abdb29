/*
 * Drives a boss enemy through a per-frame state machine. It loads its stats from DataMonster by
 * its object name, finds a target from the game controller's camp A list or by circle overlaps,
 * paths toward it with a PolyNavAgent and attacks on a timer. Damage lands when the Spine attack
 * animation fires its event, and that animation's completion hands control back to waiting.
 * Incoming hits reduce health and redraw the clipped health bar. At zero health the boss removes
 * itself from camp B, raises a win/lose game event and plays the die animation, whose completion
 * destroys the object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Assertions.Comparers;
using UnityEngine.UI;

public class MonsterBoss : MonoBehaviour, IHealth, IDeath {
    /// <summary>
    /// Selects which handler Update runs each frame. Handlers and callbacks change it, so a new
    /// state takes effect on the following frame.
    /// </summary>
    public MonsterState currentState;

    public MonsterItem monsterDatabase;
    public GameController scrGameController;
    /// <summary>
    /// The current victim. It is filled by the nearest camp A search or by whichever collider an
    /// overlap test returns. It is cleared when that victim dies, when the attack radius comes up
    /// empty, or when the boss dies.
    /// </summary>
    public Transform m_Target;
    public Spine.Unity.SkeletonAnimation m_Animation;
    public tk2dClippedSprite m_ClipHealth;

    private int m_Hp;
    private int m_AtkMin;
    private int m_AtkMax;
    private int m_Def;
    private float m_atkRange;
    private float m_reachRange;
    private float m_MoveSpeed;
    private float m_AttackInterval;
    private int m_AwardGold;
    private LayerMask ignoreLayerMask;
    private LayerMask layerMaskConflict;
    [HideInInspector]
    public int maxCompetitor;
    private bool faceMoving;
    /// <summary>
    /// Kept as a float so defense-adjusted damage can be fractional. SetData resets it to m_Hp on
    /// every enable.
    /// </summary>
    private float currentHp;
    /// <summary>
    /// Seconds spent in wait, counted toward the next attack.
    /// </summary>
    private float timeUpdate;
    /// <summary>
    /// Seconds spent idle in search, counted toward the next wander step.
    /// </summary>
    private float timeWait;
    /// <summary>
    /// Set only by Die. Once true, Update and every HitDamage overload return at once.
    /// </summary>
    private bool isDie;
    private Vector2 m_centerTarget;
    private int reachPoint;
    /// <summary>
    /// Anchor for idle wandering, captured once in Start.
    /// </summary>
    private Vector3 m_StartPosition;

    #region Event
    public event EventHandler OnKilled;
    #endregion

    private PolyNavAgent _agent;
    /// <summary>
    /// Fetched lazily and cached. Unity's overloaded bool test also re-fetches the component if the
    /// cached one has been destroyed.
    /// </summary>
    public PolyNavAgent agent
    {
        get
        {
            if (!this._agent)
            {
                this._agent = GetComponent<PolyNavAgent>();
            }
            return this._agent;
        }
    }

    private void SetData()
    {
        // The object's name must match a dictionary key exactly, or the lookup throws. Instantiate
        // appends "(Clone)" to copies unless they are renamed.
        monsterDatabase = DataMonster.monsterDictionary[gameObject.name];

        m_Hp = monsterDatabase.hp;
        m_AtkMin = monsterDatabase.attack_min;
        m_AtkMax = monsterDatabase.attack_max;
        m_Def = monsterDatabase.defense;
        m_atkRange = monsterDatabase.attack_area;
        m_reachRange = monsterDatabase.attack_search;
        m_MoveSpeed = monsterDatabase.move_speed;
        m_AttackInterval = monsterDatabase.attack_interval;
        m_AwardGold = monsterDatabase.kill_reward;
        currentHp = m_Hp;
    }

    private void Start()
    {
        m_StartPosition = transform.position;
        // OnEnable runs before Start, so SetData has already loaded m_MoveSpeed when it is copied
        // to the agent.
        agent.maxSpeed = m_MoveSpeed;
        currentState = MonsterState.search;

        // Inverting the OR of the excluded layer bits selects every other layer. For example, the
        // Soldier layer stays in, so soldiers are found while monsters and both bullet layers are
        // skipped.
        ignoreLayerMask = ~((1 << LayerMask.NameToLayer("Default"))
            | (1 << LayerMask.NameToLayer("Obstacle_Layer"))
            | (1 << LayerMask.NameToLayer("Monster_Layer"))
            | (1 << LayerMask.NameToLayer("BulletMonster_Layer"))
            | (1 << LayerMask.NameToLayer("BulletSoldier_Layer"))
        );

        // Built the same way, but this mask excludes Soldier and keeps Monster.
        layerMaskConflict = ~((1 << LayerMask.NameToLayer("Default")) 
            | (1 << LayerMask.NameToLayer("Obstacle_Layer"))
            | (1 << LayerMask.NameToLayer("Soldier_Layer"))
            | (1 << LayerMask.NameToLayer("BulletMonster_Layer"))
            | (1 << LayerMask.NameToLayer("BulletSoldier_Layer"))
        );
    }

    void OnEnable()
    {
        // Reloads stats and restores full health on each enable, so a re-enabled boss starts
        // fresh.
        SetData();
        // These subscriptions pair with the removals in OnDisable, so handlers are not attached
        // twice after a disable and re-enable.
        agent.OnDestinationReached += OnDestinationReached;
        agent.OnDestinationInvalid += OnDestinationInvalid;
        m_Animation.state.Event += OnAnimationEvent;
        m_Animation.state.Complete += OnAnimationComplete;
    }

    void OnDisable()
    {
        agent.OnDestinationReached -= OnDestinationReached;
        agent.OnDestinationInvalid -= OnDestinationInvalid;
        m_Animation.state.Event -= OnAnimationEvent;
        m_Animation.state.Complete -= OnAnimationComplete;
    }

    /// <summary>
    /// Reaching the end of a path switches to wait. Wait then either counts toward the next attack
    /// or falls back to search when there is no target.
    /// </summary>
    private void OnDestinationReached()
    {
        currentState = MonsterState.wait;
    }

    private void OnDestinationInvalid()
    {

    }

    void OnAnimationEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
        // Damage is applied only when this named animation event fires, not at the moment Attack
        // starts the animation.
        if (e.ToString() == "event")
        {
            if (m_Target != null)
            {
                EventAttack();
            }
            else
            {
                m_Target = null;
                currentState = MonsterState.wait;
            }
        }
    }

    void OnAnimationComplete(Spine.AnimationState state, int trackIndex, int loopCount)
    {
        // Finishing the one-shot atk1 returns to wait, which restarts the m_AttackInterval
        // countdown. Finishing die destroys the boss, ending the sequence that Die started.
        switch (state.ToString())
        {
            case "atk1":
                currentState = MonsterState.wait;
                break;
            case "die":
                Destroy(gameObject);
                break;
        }
    }

    private void SetAnimation(string strNameAnim, bool loop)
    {
        // Skips the call when the state's string form already equals the requested name. Handlers
        // call this every frame, and the check stops them from restarting a clip that is already
        // playing.
        if (m_Animation.state.ToString() != strNameAnim)
        {
            m_Animation.state.SetAnimation(0, strNameAnim, loop);
        }
    }

    private void EventAttack()
    {
        IHealth health = m_Target.GetComponent<IHealth>();
        if (health != null)
        {
            // With int arguments, Random.Range excludes its upper bound, so the +1 makes m_AtkMax
            // reachable. For example, with 10 and 15 a hit is anywhere from 10 to 15.
            health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax + 1));
        }
    }

    private void Update()
    {
        // After Die has run once, all state handling stops while the die animation plays out.
        if (isDie)
        {
            return;
        }

        switch (currentState)
        {
            case MonsterState.search:
                Search();
                break;
            case MonsterState.reach:
                Reach();
                break;
            case MonsterState.wait:
                Wait();
                break;
            case MonsterState.run:
                Run();
                break;
            case MonsterState.die:
                Die();
                break;
            case MonsterState.attack:
                Attack();
                break;
        }
    }

    private void Search()
    {
        // When CheckLastWay returns true, the boss hunts the nearest camp A member wherever it is.
        // If a target is already set, this branch does nothing and the state stays search.
        if (scrGameController.CheckLastWay())
        {
            if (m_Target == null)
            {
                GameObject TempTarget = scrGameController.GetEnemyNearest(gameObject, scrGameController.listCampA);
                if (TempTarget != null)
                {
                    m_Target = TempTarget.transform;
                    m_centerTarget = CalculateMidVector(transform.position, m_Target.position);
                    currentState = MonsterState.run;
                }
                else
                {
                    m_Target = null;
                    // Setting the destination to the current position halts the agent in place.
                    agent.SetDestination(transform.position);
                    currentState = MonsterState.wait;
                }
            }
        }
        else
        {
            // Detection reaches 2.5 times the attack range, measured from a point 0.3 units up in
            // local space. For example, with m_atkRange 1, a soldier within 2.5 units is picked
            // up.
            Collider2D targetInRange = Physics2D.OverlapCircle(transform.TransformPoint(0, 0.3f, 0), m_atkRange * 2.5f, ignoreLayerMask);
            if (targetInRange != null)
            {
                m_Target = targetInRange.gameObject.transform;
                currentState = MonsterState.run;
            }
            else
            {
                // Idle time builds until it passes 3 seconds. The timer then restarts, and the
                // boss walks to a random point within 1.2 units of its start position.
                timeWait += Time.deltaTime;
                if (timeWait > 3f)
                {
                    timeWait = 0;
                    Vector2 pos = m_StartPosition + (Vector3)UnityEngine.Random.insideUnitCircle * 1.2f;
                    agent.SetDestination(pos);
                    SetAnimation("run", true);

                    // FlipX is set when the destination lies to the left, so the sprite faces the
                    // way it walks.
                    if (pos.x < transform.position.x)
                    {
                        faceMoving = true;
                        m_Animation.skeleton.FlipX = faceMoving;
                    }
                    else
                    {
                        faceMoving = false;
                        m_Animation.skeleton.FlipX = faceMoving;
                    }
                }
            }
        }
    }

    private void Reach()
    {
        if (m_Target == null)
        {
            currentState = MonsterState.search;
        }
        else
        {
            // This check has no layer mask and uses m_reachRange, so the collider returned may be
            // the boss's own. That case, like finding nothing, sends control back to Run.
            Collider2D Target_SameCamp = Physics2D.OverlapCircle(transform.TransformPoint(0, 0.3f, 0), m_reachRange);
            if (Target_SameCamp == null)
            {
                currentState = MonsterState.run;
            }
            else if (Target_SameCamp.gameObject != gameObject)
            {
                // Another body is close by, so the boss edges away from it through Look instead of
                // pathing.
                Look(transform, Target_SameCamp.gameObject.transform);
            }
            else
            {
                currentState = MonsterState.run;
            }
        }
    }

    private void Wait()
    {
        SetAnimation("wait", true);
        if (m_Target == null)
        {
            timeUpdate = 0;
            currentState = MonsterState.search;
            // Stops the agent at its current spot before searching again.
            agent.SetDestination(transform.position);
        }
        else
        {
            timeUpdate += Time.deltaTime;
            // For example, with m_AttackInterval 1.5, about 1.5 seconds of waiting pass before the
            // state turns to attack. The timer is zeroed first so the next wait starts fresh.
            if (timeUpdate >= m_AttackInterval)
            {
                timeUpdate = 0;
                currentState = MonsterState.attack;
            }
        }
    }

    private void Run()
    {
        SetAnimation("run", true);
        if (m_Target == null)
        {
            currentState = MonsterState.search;
        }
        else
        {
            // Stopping to strike uses the plain attack radius, not the 2.5 times detection radius
            // that Search uses.
            Collider2D targetInRange = Physics2D.OverlapCircle(transform.TransformPoint(0, 0.3f, 0), m_atkRange, ignoreLayerMask);
            if (targetInRange == null)
            {
                currentState = MonsterState.reach;
                // The path is aimed at the target's current position. Reach hands control back to
                // Run, so the destination is refreshed while the target moves.
                agent.SetDestination(m_Target.position);
            }
            else
            {
                agent.SetDestination(transform.position);
                // The collider found in range replaces the target, so the boss may switch to a
                // different soldier than the one it chased.
                m_Target = targetInRange.gameObject.transform;
                currentState = MonsterState.wait;
            }

            // Faces the target whether the boss is moving or stopping.
            if (m_Target.position.x < transform.position.x)
            {
                faceMoving = true;
                m_Animation.skeleton.FlipX = faceMoving;
            }
            else
            {
                faceMoving = false;
                m_Animation.skeleton.FlipX = faceMoving;
            }
        }
    }

    private void Die()
    {
        // Runs for a single frame, because setting isDie makes Update return from then on.
        // Destruction happens later, when the die animation completes.
        agent.Stop();
        SetAnimation("die", false);
        isDie = true;
        m_Target = null;
        // Disabled colliders are ignored by Physics2D queries, so the dying boss drops out of
        // overlap tests.
        gameObject.GetComponent<Collider2D>().enabled = false;
    }

    private void Attack()
    {
        if (m_Target == null)
        {
            currentState = MonsterState.wait;
        }
        else
        {
            Collider2D targetInRange = Physics2D.OverlapCircle(transform.TransformPoint(0, 0.3f, 0), m_atkRange, ignoreLayerMask);
            if (targetInRange != null)
            {
                // SetAnimation leaves a running atk1 alone, so staying in attack over several
                // frames plays the swing once. Its event deals the damage, and its completion
                // moves to wait.
                SetAnimation("atk1", false);
                if (m_Target.position.x < transform.position.x)
                {
                    faceMoving = true;
                    m_Animation.skeleton.FlipX = faceMoving;
                }
                else
                {
                    faceMoving = false;
                    m_Animation.skeleton.FlipX = faceMoving;
                }
            }
            else
            {
                // The target left the attack radius during the interval, so the boss drops it and
                // searches again.
                m_Target = null;
                currentState = MonsterState.search;
            }
        }
    }

    private void Look(Transform a, Transform b)
    {
        // If any obstacle lies within m_reachRange, the boss gives up sidestepping and returns to
        // Run.
        Collider2D obstacle = Physics2D.OverlapCircle(transform.TransformPoint(0, 0.3f, 0), m_reachRange, 1 << LayerMask.NameToLayer("Obstacle_Layer"));
        if (a.position.x > b.position.x)
        {
            if (obstacle == null)
            {
                // When a is right of b, the boss moves one frame's worth along (x from -1 to 1, y
                // 1) times m_MoveSpeed. Translate works in local space by default. Otherwise the
                // negated vector is used.
                transform.Translate(new Vector2(UnityEngine.Random.Range(-1f, 1f), 1) * m_MoveSpeed * Time.deltaTime);
            }
            else
            {
                currentState = MonsterState.run;
            }
        }
        else if (obstacle == null)
        {
            transform.Translate(-(new Vector2(UnityEngine.Random.Range(-1f, 1f), 1) * m_MoveSpeed * Time.deltaTime));
        }
        else
        {
            currentState = MonsterState.run;
        }
    }

    private Vector2 CalculateMidVector(Vector2 first, Vector2 second)
    {
        // Midpoint of the two points. For example, (0,0) and (4,2) give (2,1).
        return Vector3.Lerp(first, second, 0.5f);
    }

    #region IDeath implementation
    /// <summary>
    /// Receives a dying object's event args. If that object is the current target, the boss forgets
    /// it and waits, and Wait then sends it back to search.
    /// </summary>
    public void OnDeath(GameEventArgs eventArgs)
    {
        if (m_Target != null && m_Target.gameObject == eventArgs.GameObject)
        {
            m_Target = null;
            currentState = MonsterState.wait;
        }
    }
    #endregion

    #region IHealth implementation

    public void HitDamage(float damage)
    {
        if (isDie)
        {
            return;
        }
        // Damage above defense is reduced by defense, and damage at or below it is taken in full.
        // For example, with m_Def 5, a hit of 8 costs 3 and a hit of 4 costs 4.
        if (damage > m_Def)
            currentHp -= (damage - m_Def);
        else
            currentHp -= damage;
        if (currentHp > 0)
        {
            // ClipRect x runs from 0 at full health to -1 at none. For example, 300 of 1000 hp
            // gives x = -0.7.
            m_ClipHealth.ClipRect = new Rect(-1 + currentHp / m_Hp, 0, 1, 1);
        }
        else
        {
            // At zero or below, the death sequence starts. isDie is set later, by Die on the next
            // Update.
            DieEventHandler();
        }
    }

    public void HitDamage(float damage, Action<bool> callback)
    {
        if (isDie)
        {
            return;
        }
        if (damage > m_Def)
            currentHp -= (damage - m_Def);
        else
            currentHp -= damage;
        if (currentHp > 0)
        {
            m_ClipHealth.ClipRect = new Rect(-1 + currentHp / m_Hp, 0, 1, 1);
        }
        else
        {
            // The callback fires only on the killing hit, with true, before the death handling.
            // Non-lethal hits never call it.
            callback(true);
            DieEventHandler();
        }
    }

    public void HitDamage(float damage, EffectType effect_type)
    {
        if (isDie)
        {
            return;
        }
        // Spawns the hit word and the blood effect, then applies the damage through the plain
        // overload. That overload repeats the isDie check.
        CreateHitType(damage);
        CreateEffect(effect_type);
        HitDamage(damage);
    }

    private void DieEventHandler()
    {
        // Update picks this up on the next frame and runs Die.
        currentState = MonsterState.die;
        // Sets the bar to empty however far below zero health went.
        m_ClipHealth.ClipRect = new Rect(-1, 0, 1, 1);

        foreach (var element in scrGameController.listCampA)
        {
            IDeath death = element.GetComponent<IDeath>();
            if (death != null)
            {
            }
        }

        // The boss leaves camp B before the OnGameWinLose event is raised with Boolean true.
        scrGameController.listCampB.Remove(gameObject);

        GameEventManager.TriggerEvent("OnGameWinLose", new GameEventArgs()
            {
                Boolean = true
            });
    }

    #endregion

    private void CreateEffect(EffectType effect_type)
    {
        switch (effect_type)
        {
            case EffectType.blood_red:
                // Effects are spawned 0.3 units up under the boss's transform, the same point used
                // for range checks.
                GameSpawner.Instance.Create(Resources.Load<GameObject>("effect/general/blood_red"),
                    new Vector3(0, 0.3f, 0),
                    transform);
                break;
            case EffectType.blood_white:
                GameSpawner.Instance.Create(Resources.Load<GameObject>("effect/general/blood_white"),
                    new Vector3(0, 0.3f, 0),
                    transform);
                break;
        }
    }

    private void CreateHitType(float damage)
    {
        HitType hit_type = HitType.none;

        // The threshold uses integer division of the boss's own attack stats. For example, with 10
        // and 15 it is 12, so any hit of 12 or more shows crit.
        if (damage >= ((m_AtkMin + m_AtkMax) / 2))
        {
            hit_type = HitType.crit;
        }
        else
        {
            // With int arguments, Range excludes 12, giving 0 to 11. Rolls 1 and 4 leave none, so
            // 10 of the 12 possible rolls spawn a word.
            int random = UnityEngine.Random.Range(0, 12);

            switch (random)
            {
                case 0:
                    hit_type = HitType.bzzt;
                    break;
                case 1:
                    break;
                case 2:
                    hit_type = HitType.kapow;
                    break;
                case 3:
                    hit_type = HitType.kboom;
                    break;
                case 4:
                    break;
                case 5:
                    hit_type = HitType.oof;
                    break;
                case 6:
                    hit_type = HitType.pow;
                    break;
                case 7:
                    hit_type = HitType.puff;
                    break;
                case 8:
                    hit_type = HitType.shunt;
                    break;
                case 9:
                    hit_type = HitType.sok;
                    break;
                case 10:
                    hit_type = HitType.whaam;
                    break;
                case 11:
                    hit_type = HitType.zap;
                    break;
            }
        }

        // Each word's prefab is loaded from effect/general by Resources.Load on every hit, then
        // spawned 0.3 units up under the boss.
        switch (hit_type)
        {
            case HitType.none:
                break;
            case HitType.bzzt:
                GameSpawner.Instance.Create(Resources.Load<GameObject>("effect/general/bzzt"),
                    new Vector3(0, 0.3f, 0),
                    transform);
                break;
            case HitType.crit:
                GameSpawner.Instance.Create(Resources.Load<GameObject>("effect/general/crit"),
                    new Vector3(0, 0.3f, 0),
                    transform);
                break;
            case HitType.kapow:
                GameSpawner.Instance.Create(Resources.Load<GameObject>("effect/general/kapow"),
                    new Vector3(0, 0.3f, 0),
                    transform);
                break;
            case HitType.kboom:
                GameSpawner.Instance.Create(Resources.Load<GameObject>("effect/general/kboom"),
                    new Vector3(0, 0.3f, 0),
                    transform);
                break;
            case HitType.miss:
                GameSpawner.Instance.Create(Resources.Load<GameObject>("effect/general/miss"),
                    new Vector3(0, 0.3f, 0),
                    transform);
                break;
            case HitType.oof:
                GameSpawner.Instance.Create(Resources.Load<GameObject>("effect/general/oof"),
                    new Vector3(0, 0.3f, 0),
                    transform);
                break;
            case HitType.pow:
                GameSpawner.Instance.Create(Resources.Load<GameObject>("effect/general/pow"),
                    new Vector3(0, 0.3f, 0),
                    transform);
                break;
            case HitType.puff:
                GameSpawner.Instance.Create(Resources.Load<GameObject>("effect/general/puff"),
                    new Vector3(0, 0.3f, 0),
                    transform);
                break;
            case HitType.shunt:
                GameSpawner.Instance.Create(Resources.Load<GameObject>("effect/general/shunt"),
                    new Vector3(0, 0.3f, 0),
                    transform);
                break;
            case HitType.sok:
                GameSpawner.Instance.Create(Resources.Load<GameObject>("effect/general/sok"),
                    new Vector3(0, 0.3f, 0),
                    transform);
                break;
            case HitType.whaam:
                GameSpawner.Instance.Create(Resources.Load<GameObject>("effect/general/whaam"),
                    new Vector3(0, 0.3f, 0),
                    transform);
                break;
            case HitType.zap:
                GameSpawner.Instance.Create(Resources.Load<GameObject>("effect/general/zap"),
                    new Vector3(0, 0.3f, 0),
                    transform);
                break;
        }
    }

    void OnDrawGizmos()
    {
        // The yellow circle shows the attack radius around the sensing point. The 2.5 times
        // detection radius and m_reachRange are not drawn.
        DebugExtension.DrawCircle(transform.TransformPoint(0, 0.3f, 0), new Vector3(0, 0, 1), Color.yellow, m_atkRange);
        // A small red marker at the point that every overlap test measures from.
        DebugExtension.DrawCircle(transform.TransformPoint(0, 0.3f, 0), new Vector3(0, 0, 1), Color.red, 0.2f);
    }

    /// <summary>
    /// Update has one case for each of these values.
    /// </summary>
    public enum MonsterState
    {
        search,
        reach,
        wait,
        run,
        die,
        attack
    }
}
