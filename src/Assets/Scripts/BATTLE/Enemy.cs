/*
 * Drives one battle unit, a monster or a partner soldier depending on isPartner, through a
 * per-frame state machine. Search takes the nearest unit of the opposite camp from GameController,
 * run and reach move toward it with the PolyNavAgent or sidestep colliders in the way, wait counts
 * down the attack interval, and attack starts a Spine animation chosen by m_ID. Damage is not
 * dealt when the attack starts but when the animation fires its keyframe event, which goes through
 * OnAnimationEvent to EventAttack; animation completion then sends the unit back to run, or
 * destroys it after the die animation. Incoming damage arrives through the HitDamage overloads,
 * which subtract defense, drive the clipped health bar and, at zero HP, hand off to
 * DieEventHandler and then to Die on the next Update. Stats are reloaded in OnEnable, which Unity
 * runs before Start, and Start reads the agent field that OnEnable has cached.
 */
using System.Collections;
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;

/// <summary>
/// Implements IHealth, IDeath and IEffect, so other units reach its damage, death-notification and
/// effect methods through those interfaces, as EventAttack itself does with
/// GetComponent&lt;IHealth&gt;() on its target.
/// </summary>
public class Enemy : MonoBehaviour, IHealth, IDeath, IEffect
{
    /// <summary>
    /// States read by Update each frame. Attack has no per-frame handler, so a unit leaves it only
    /// through the animation callbacks, OnDeath, or Attack itself switching to wait or search.
    /// </summary>
    public enum EnemyState
    {
        search = 0,
        reach = 1,
        wait = 2,
        run = 3,
        die = 4,
        attack = 5
    }

    /// <summary>
    /// Written by the per-state methods and also by the animation callbacks, OnDeath and
    /// DieEventHandler, so any of them can redirect what the next Update does.
    /// </summary>
    public EnemyState currentState;
    /// <summary>
    /// Key into DataSoldier or DataMonster, and the selector for the per-unit branches in Attack
    /// and EventAttack. An ID missing from the dictionary makes SetData throw KeyNotFoundException.
    /// An ID missing from those switches starts no attack animation and deals no damage.
    /// </summary>
    public string m_ID;
    /// <summary>
    /// Chooses the data table, which camp list is searched for targets, which list this object is
    /// removed from on death, the layer masks, and whether a gold reward is paid.
    /// </summary>
    public bool isPartner;
    public MonsterItem m_MonsterData;
    public SoldierItem m_SoldierData;
    /// <summary>
    /// Supplies the two camp lists, GetEnemyNearest and SpawnSkeleton. Partners are removed from
    /// listCampA and target listCampB; monsters do the reverse.
    /// </summary>
    public GameController scrGameController;

    /// <summary>
    /// Current opponent. Run can replace it with whatever collider its search overlap returns, so
    /// it is not always the object Search picked.
    /// </summary>
    public Transform m_Target;

    public SkeletonAnimation m_Animation;
    /// <summary>
    /// Health bar sprite whose clip rect shows the HP fraction; its parent object is switched on
    /// and off to show and hide the bar.
    /// </summary>
    public tk2dClippedSprite m_ClipHealth;
    /// <summary>
    /// Prefab spawned by ranged attacks. For 11004, 11005, 12004, 12005 and 51005 it must carry
    /// Arrow, and for 11014 it must carry bl_11014. 13011 spawns it at the target without setting
    /// any of its fields.
    /// </summary>
    public GameObject bullet;
    public GameObject m_EffectPoison;
    public GameObject m_EffectFreeze;

    /// <summary>
    /// Maximum HP from the data table, and the denominator of the health bar fraction.
    /// </summary>
    private int m_Hp;

    /// <summary>
    /// Inclusive lower bound of every damage roll; (m_AtkMin + m_AtkMax) / 2 is also the crit
    /// threshold in CreateHitType.
    /// </summary>
    private int m_AtkMin;

    /// <summary>
    /// Upper bound passed to the int overload of Random.Range, which excludes it. Rolls therefore
    /// run from m_AtkMin to m_AtkMax - 1, and equal bounds return m_AtkMin.
    /// </summary>
    private int m_AtkMax;

    /// <summary>
    /// Flat defense used by HitDamage; only damage strictly above it is reduced.
    /// </summary>
    private int m_Def;

    /// <summary>
    /// Radius of the overlap that lets Attack start an animation. The distance-based units also
    /// scale it by 0.25 to choose between their ranged and close attacks.
    /// </summary>
    private float m_atkRange;

    /// <summary>
    /// Radius Run uses to decide between stopping to wait and pathing toward the target.
    /// </summary>
    private float m_atkSearch;

    /// <summary>
    /// Radius of Reach's overlap and of the obstacle check in Look. SetData loads it from the same
    /// attack_search value as m_atkSearch.
    /// </summary>
    private float m_reachRange;

    /// <summary>
    /// Base speed written to the agent's maxSpeed in Start and again after a freeze; also scales
    /// the sidestep in Look.
    /// </summary>
    private float m_MoveSpeed;

    /// <summary>
    /// Seconds that Wait accumulates in timeUpdate before it calls Attack.
    /// </summary>
    private float m_AttackInterval;

    /// <summary>
    /// True when the target is to the left; copied into the skeleton's FlipX.
    /// </summary>
    private bool faceMoving;

    /// <summary>
    /// Live HP as a float, so percentage damage such as Poison's 2% ticks can be fractional. It can
    /// drop below zero.
    /// </summary>
    private float currentHp;

    /// <summary>
    /// Gold added to UIController when a monster dies. The partner branch of SetData never sets it,
    /// so it keeps the field default of zero for partners.
    /// </summary>
    private int m_AwardGold;

    /// <summary>
    /// Seconds accumulated in Wait; reset to zero when an attack starts or the target is lost.
    /// </summary>
    private float timeUpdate;

    /// <summary>
    /// Mask for the Run and Attack overlaps. Start builds it to include every layer except the
    /// shared ones and this unit's own camp layer.
    /// </summary>
    private LayerMask ignoreLayerMask;

    private LayerMask layerMaskConflict;

    /// <summary>
    /// Set by Die and Clear. Once true, Update stops running states and Poison and Freeze skip
    /// their per-tick work.
    /// </summary>
    private bool isDie;

    /// <summary>
    /// Midpoint between this unit and the target at the moment Search picked it.
    /// </summary>
    private Vector2 m_centerTarget;

    private int reachPoint;

    public event System.EventHandler OnKilled;

    private PolyNavAgent _agent;

    /// <summary>
    /// Fetches the PolyNavAgent on first access and caches it in _agent. OnEnable's subscriptions
    /// are that first access, which is what fills _agent before Start and Freeze read the field
    /// directly.
    /// </summary>
    public PolyNavAgent agent
    {
        get
        {
            if (!_agent)
            {
                _agent = GetComponent<PolyNavAgent>();
            }
            return _agent;
        }
    }

    /// <summary>
    /// Copies the stats for m_ID from the soldier or monster dictionary into the private fields,
    /// then refills currentHp to the maximum. Both branches read attack_search into m_atkSearch and
    /// m_reachRange, so the two radii start equal. Only the monster branch sets the kill reward.
    /// </summary>
    private void SetData()
    {
        if (isPartner)
        {
            this.m_SoldierData = DataSoldier.soldierDictionary[this.m_ID];
            this.m_Hp = this.m_SoldierData.hp;
            this.m_AtkMin = this.m_SoldierData.attack_min;
            this.m_AtkMax = this.m_SoldierData.attack_max;
            this.m_Def = this.m_SoldierData.defense;
            this.m_atkRange = this.m_SoldierData.attack_area;
            this.m_atkSearch = this.m_SoldierData.attack_search;
            this.m_reachRange = this.m_SoldierData.attack_search;
            this.m_MoveSpeed = this.m_SoldierData.move_speed;
            this.m_AttackInterval = this.m_SoldierData.attack_interval;
        }
        else
        {
            this.m_MonsterData = DataMonster.monsterDictionary[this.m_ID];
            this.m_Hp = this.m_MonsterData.hp;
            this.m_AtkMin = this.m_MonsterData.attack_min;
            this.m_AtkMax = this.m_MonsterData.attack_max;
            this.m_Def = this.m_MonsterData.defense;
            this.m_atkRange = this.m_MonsterData.attack_area;
            this.m_atkSearch = this.m_MonsterData.attack_search;
            this.m_reachRange = this.m_MonsterData.attack_search;
            this.m_MoveSpeed = this.m_MonsterData.move_speed;
            this.m_AttackInterval = this.m_MonsterData.attack_interval;
            this.m_AwardGold = this.m_MonsterData.kill_reward;
        }
        // OnEnable calls SetData every time, so each re-enable restores full HP.
        this.currentHp = this.m_Hp;
    }

    /// <summary>
    /// Runs before Start and on every re-enable: reloads stats, then subscribes to the agent's
    /// destination events. OnDisable removes the same handlers, so disabling and re-enabling the
    /// unit does not stack duplicate subscriptions.
    /// </summary>
    private void OnEnable()
    {
        SetData();
        // This first access to the agent property is what caches _agent for Start.
        agent.OnDestinationReached += OnDestinationReached;
        agent.OnDestinationInvalid += OnDestinationInvalid;
    }

    private void OnDisable()
    {
        agent.OnDestinationReached -= OnDestinationReached;
        agent.OnDestinationInvalid -= OnDestinationInvalid;
    }

    /// <summary>
    /// Removes the agent handlers again, plus the Spine handlers added in Start. Removing a handler
    /// that is not subscribed has no effect on a C# event, so repeating the removal after OnDisable
    /// changes nothing.
    /// </summary>
    private void OnDestroy()
    {
        agent.OnDestinationReached -= OnDestinationReached;
        agent.OnDestinationInvalid -= OnDestinationInvalid;
        m_Animation.state.Event -= OnAnimationEvent;
        m_Animation.state.Complete -= OnAnimationComplete;
    }

    /// <summary>
    /// Applies the move speed through _agent, which OnEnable has already filled through the agent
    /// property. It then starts in search, hooks the Spine event and completion callbacks, and
    /// builds both layer masks from the camp.
    /// </summary>
    private void Start()
    {
        // Writing _agent directly relies on OnEnable having run first; Unity calls OnEnable before
        // Start.
        _agent.maxSpeed = m_MoveSpeed;

        currentState = EnemyState.search;
        m_Animation.state.Event += OnAnimationEvent;
        m_Animation.state.Complete += OnAnimationComplete;

        if (isPartner)
        {
            // Negating the listed bits selects every other layer. For a partner this keeps
            // Monster_Layer and drops Soldier_Layer, so the overlaps in Run and Attack find
            // monsters but not the partner's own side, obstacles, bullets or Default objects.
            ignoreLayerMask = ~(1 << LayerMask.NameToLayer("Default") | 1 << LayerMask.NameToLayer("Obstacle_Layer") | 1 << LayerMask.NameToLayer("Soldier_Layer") | 1 << LayerMask.NameToLayer("BulletMonster_Layer") | 1 << LayerMask.NameToLayer("BulletSoldier_Layer"));
            // Mirrors the first mask with the camp layer swapped: it keeps this unit's own camp
            // layer and drops the opposing one.
            layerMaskConflict = ~(1 << LayerMask.NameToLayer("Default") | 1 << LayerMask.NameToLayer("Obstacle_Layer") | 1 << LayerMask.NameToLayer("Monster_Layer") | 1 << LayerMask.NameToLayer("BulletMonster_Layer") | 1 << LayerMask.NameToLayer("BulletSoldier_Layer"));
        }
        else
        {
            // Monster version: Soldier_Layer stays in and Monster_Layer is dropped, so a monster's
            // overlaps find soldiers.
            ignoreLayerMask = ~(1 << LayerMask.NameToLayer("Default") | 1 << LayerMask.NameToLayer("Obstacle_Layer") | 1 << LayerMask.NameToLayer("Monster_Layer") | 1 << LayerMask.NameToLayer("BulletMonster_Layer") | 1 << LayerMask.NameToLayer("BulletSoldier_Layer"));
            layerMaskConflict = ~(1 << LayerMask.NameToLayer("Default") | 1 << LayerMask.NameToLayer("Obstacle_Layer") | 1 << LayerMask.NameToLayer("Soldier_Layer") | 1 << LayerMask.NameToLayer("BulletMonster_Layer") | 1 << LayerMask.NameToLayer("BulletSoldier_Layer"));
        }
    }

    /// <summary>
    /// Ticks the state machine once per frame until Die or Clear sets isDie. Die runs only from
    /// here, so it executes exactly once.
    /// </summary>
    private void Update()
    {
        if (isDie) { return; }
        // After the state step, the statement below copies y into z, so units lower on screen get
        // a smaller z. For example, y = -2 gives z = -2, which is nearer to a camera looking along
        // +z than a unit at y = 1, z = 1, so it draws in front.
        switch (currentState)
        {
            case EnemyState.search:
                Search();
                break;

            case EnemyState.reach:
                Reach();
                break;

            case EnemyState.wait:
                Wait();
                break;

            case EnemyState.run:
                Run();
                break;

            case EnemyState.die:
                Die();
                break;

            case EnemyState.attack:
                // No per-frame work; the animation's event and completion callbacks move the unit
                // on.
                break;
        }
        //Fix Render Order
        transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.y);
    }

    /// <summary>
    /// Starts the named animation on track 0 only when the animation state's string form differs
    /// from the name. Wait and Run call it every frame, and this check keeps their looping
    /// animation playing instead of restarting it each frame.
    /// </summary>
    private void SetAnimation(string strNameAnim, bool loop)
    {
        if (m_Animation.state.ToString() != strNameAnim)
        {
            m_Animation.state.SetAnimation(0, strNameAnim, loop);
        }
    }

    private void OnDestinationReached()
    {
    }

    private void OnDestinationInvalid()
    {
    }

    /// <summary>
    /// Spine keyframe callback. Only an event whose string form is "event" counts as the moment of
    /// the hit. The animation state's string form is passed on so EventAttack can tell atk1, atk2
    /// and skill1 apart. Without a target the unit returns to search instead of striking.
    /// </summary>
    private void OnAnimationEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
        if (e.ToString() == "event")
        {
            if (m_Target != null)
            {
                // EventAttack dereferences m_Target freely because of the null check just above.
                EventAttack(state.ToString());
            }
            else
            {
                m_Target = null;
                currentState = EnemyState.search;
            }
        }
    }

    /// <summary>
    /// Runs when a Spine animation finishes. The attack and skill animations send the unit to run,
    /// which re-checks the search radius before anything else. The die animation destroys the
    /// object, which is how both Die and Clear end.
    /// </summary>
    private void OnAnimationComplete(Spine.AnimationState state, int trackIndex, int loopCount)
    {
        switch (state.ToString())
        {
            case "atk1":
                // Run, not wait, so the unit re-checks its search radius before the next
                // countdown.
                currentState = EnemyState.run;
                break;

            case "atk2":
                currentState = EnemyState.run;
                break;

            case "skill1":
                // Unit 12012 removes itself at the end of its skill animation. Destroy takes
                // effect at the end of the frame, so the state assignment below still runs.
                if (m_ID == "12012")
                {
                    Destroy(gameObject);
                }
                currentState = EnemyState.run;
                break;

            case "die":
                // Final step of both Die and Clear, which each play die without looping.
                Destroy(gameObject);
                break;
        }
    }

    /// <summary>
    /// Applies the hit for the animation named in state, branching on m_ID. Most IDs deal direct
    /// damage to the target's IHealth, rolled in [m_AtkMin, m_AtkMax) and tagged blood_white; if
    /// the target has no IHealth, nothing happens. The caller has already checked that m_Target is
    /// not null.
    /// </summary>
    private void EventAttack(string state)
    {
        switch (m_ID)
        {
            case "11001":
            case "11002":
            case "11003":
                {
                    // IDs with a single branch ignore state, so atk1, atk2 and skill1 all deal the
                    // same direct hit for them.
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "11004":
            case "11005":
                {
                    // Attack picks atk1 at long range. It fires a projectile from the point 0.15
                    // above the pivot in local space, and the roll and the target are handed to
                    // the Arrow instead of being applied here.
                    if (state == "atk1")
                    {
                        GameObject go = GameSpawner.Instance.Create(bullet, transform.TransformPoint(0, 0.15f, 0));
                        go.GetComponent<Arrow>().m_Atk = UnityEngine.Random.Range(m_AtkMin, m_AtkMax);
                        go.GetComponent<Arrow>().end = m_Target;
                    }
                    else if (state == "atk2")
                    {
                        // atk2 is the close-range choice and hits at once.
                        IHealth health = m_Target.GetComponent<IHealth>();
                        if (health != null)
                        {
                            health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                        }
                    }
                }
                break;

            case "11006":
                {
                    if (state == "atk1")
                    {
                        IHealth health = m_Target.GetComponent<IHealth>();
                        if (health != null)
                        {
                            health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                        }
                    }
                    else if (state == "skill1")
                    {
                        // Instead of damaging the target, summons five 11021 units, each at a
                        // random point within 0.2 units of this one.
                        for (int i = 0; i < 5; i++)
                        {
                            scrGameController.SpawnSkeleton("11021", (Vector2)transform.position + UnityEngine.Random.insideUnitCircle * 0.2f);
                        }
                    }
                }
                break;

            case "11007":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "11008":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "11009":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "11010":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "11011":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "11012":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "11013":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "11014":
                {
                    if (state == "atk1")
                    {
                        // atk1 hands its roll to a bl_11014 projectile; skill1 below instead
                        // spawns Effect_11014 at the target's position and applies direct damage.
                        GameObject go = GameSpawner.Instance.Create(bullet, transform.TransformPoint(0, 0.15f, 0));
                        go.GetComponent<bl_11014>().m_Atk = UnityEngine.Random.Range(m_AtkMin, m_AtkMax);
                        go.GetComponent<bl_11014>().end = m_Target;
                    }
                    else if (state == "skill1")
                    {
                        GameSpawner.Instance.Create(Resources.Load<GameObject>("effect/monster/Effect_11014"),
                            m_Target.position, 0.5f);

                        IHealth health = m_Target.GetComponent<IHealth>();
                        if (health != null)
                        {
                            health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                        }
                    }
                }
                break;

            case "11015":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "11016":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "11017":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "11018":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "11019":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "11020":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "11021":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "11022":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "11023":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "12001":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "12002":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "12003":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "12004":
                {
                    if (state == "atk1")
                    {
                        GameObject go = GameSpawner.Instance.Create(bullet, transform.TransformPoint(0, 0.15f, 0));
                        go.GetComponent<Arrow>().m_Atk = UnityEngine.Random.Range(m_AtkMin, m_AtkMax);
                        go.GetComponent<Arrow>().end = m_Target;
                    }
                    else if (state == "atk2")
                    {
                        IHealth health = m_Target.GetComponent<IHealth>();
                        if (health != null)
                        {
                            health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                        }
                    }
                }
                break;

            case "12005":
                {
                    if (state == "atk1")
                    {
                        GameObject go = GameSpawner.Instance.Create(bullet, transform.TransformPoint(0, 0.15f, 0));
                        go.GetComponent<Arrow>().m_Atk = UnityEngine.Random.Range(m_AtkMin, m_AtkMax);
                        go.GetComponent<Arrow>().end = m_Target;
                    }
                    else if (state == "atk2")
                    {
                        IHealth health = m_Target.GetComponent<IHealth>();
                        if (health != null)
                        {
                            health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                        }
                    }
                }
                break;

            case "12006":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "12007":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "12008":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "12009":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "12010":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "12011":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "12012":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "12013":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "12014":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "12015":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "12016":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "12017":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "12018":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "12019":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "12020":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "13001":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "13002":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "13003":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "13004":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "13005":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "13006":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "13007":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "13008":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "13009":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "13010":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "13011":
                {
                    // Spawns the bullet prefab at the target's position without setting any of its
                    // fields, and applies the damage directly here.
                    GameSpawner.Instance.Create(bullet, m_Target.position);
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "13012":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "13013":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "13014":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "13015":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "51001":
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                    {
                        health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                    }
                }
                break;

            case "51005":
                {
                    if (state == "atk1")
                    {
                        // Same split as 11004: atk1 fires an Arrow, atk2 hits directly.
                        GameObject go = GameSpawner.Instance.Create(bullet, transform.TransformPoint(0, 0.15f, 0));
                        go.GetComponent<Arrow>().m_Atk = UnityEngine.Random.Range(m_AtkMin, m_AtkMax);
                        go.GetComponent<Arrow>().end = m_Target;
                    }
                    else if (state == "atk2")
                    {
                        IHealth health = m_Target.GetComponent<IHealth>();
                        if (health != null)
                        {
                            health.HitDamage(UnityEngine.Random.Range(m_AtkMin, m_AtkMax), EffectType.blood_white);
                        }
                    }
                }
                break;
        }
    }

    /// <summary>
    /// IDeath callback. When the object that died is this unit's target, it clears the target and
    /// switches to wait, whose null check sends the unit back to search on the next frame. Deaths
    /// of other objects are ignored.
    /// </summary>
    public void OnDeath(GameEventArgs eventArgs)
    {
        if (m_Target != null && m_Target.gameObject == eventArgs.GameObject)
        {
            m_Target = null;
            currentState = EnemyState.wait;
        }
    }

    /// <summary>
    /// Plays the idle loop, then either returns to search when there is no target or counts frame
    /// time toward m_AttackInterval. For example, with an interval of 1.5 and a frame time of about
    /// 0.0167 at 60 fps, Attack runs on about the 90th frame, and the timer then restarts from
    /// zero.
    /// </summary>
    private void Wait()
    {
        SetAnimation("wait", true);

        if (m_Target == null)
        {
            timeUpdate = 0;
            currentState = EnemyState.search;
            // Setting the destination to the current position halts the agent where it stands.
            agent.SetDestination(transform.position);
        }
        else
        {
            timeUpdate += Time.deltaTime;
            if (timeUpdate >= m_AttackInterval)
            {
                timeUpdate = 0;
                // The state is set before Attack runs, so Attack can override it with wait or
                // search when there is nothing to hit.
                currentState = EnemyState.attack;
                Attack();
            }
        }
    }

    /// <summary>
    /// Re-evaluates every frame. With nothing on the enemy mask inside the search radius, it paths
    /// to the target and moves to reach. With something there, it stops, adopts that collider as
    /// the new target and goes to wait to count down an attack. Either way it then turns the
    /// skeleton to face the target.
    /// </summary>
    private void Run()
    {
        SetAnimation("run", true);

        if (m_Target == null)
        {
            currentState = EnemyState.search;
        }
        else
        {
            // Only one collider is returned. When several are in range, Physics2D decides which,
            // so the adopted target may differ from the one Search chose.
            Collider2D targetInSearchRange = Physics2D.OverlapCircle(
                transform.TransformPoint(0, 0.15f, 0), m_atkSearch, ignoreLayerMask);

            if (targetInSearchRange == null)
            {
                agent.SetDestination(m_Target.position);
                currentState = EnemyState.reach;
            }
            else
            {
                // Stops the agent so the unit holds position during the wait countdown.
                agent.SetDestination(this.transform.position);
                m_Target = targetInSearchRange.gameObject.transform;
                currentState = EnemyState.wait;
            }
            // If the else branch ran, m_Target is now the adopted collider, so the facing follows
            // it.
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

    /// <summary>
    /// Runs once from Update after DieEventHandler has set the die state. It stops the agent,
    /// disables the collider so other units' overlaps stop finding this one, clears the target and
    /// plays die, whose completion destroys the object. Only monsters pay out: they spawn the
    /// reward effect and add m_AwardGold to the UI's gold.
    /// </summary>
    private void Die()
    {
        agent.Stop();
        gameObject.GetComponent<Collider2D>().enabled = false;

        // Setting isDie stops every further Update tick, so the reward is added only once.
        isDie = true;

        m_Target = null;

        SetAnimation("die", false);

        if (!isPartner)
        {
            GameSpawner.Instance.Create(Resources.Load<GameObject>("effect/general/kill_reward"), Vector3.zero, transform);
            UIController.Instance.Gold += m_AwardGold;
        }
    }

    /// <summary>
    /// Checks the attack radius for any collider on the enemy mask, which need not be m_Target,
    /// then picks the attack animation by m_ID: a fixed atk1, a weighted random choice between two
    /// animations, or, for the distance-based IDs, a choice by horizontal distance. The animation's
    /// event later deals the damage, and its completion moves the unit to run.
    /// </summary>
    private void Attack()
    {
        if (m_Target == null)
        {
            currentState = EnemyState.wait;
        }
        else
        {
            Collider2D targetInAttackRange = Physics2D.OverlapCircle(
                transform.TransformPoint(0, 0.15f, 0), m_atkRange, ignoreLayerMask);

            if (targetInAttackRange != null)
            {
                switch (m_ID)
                {
                    case "11001":
                        {
                            SetAnimation("atk1", false);
                        }
                        break;

                    case "11002":
                        {
                            SetAnimation("atk1", false);
                        }
                        break;

                    case "11003":
                        {
                            SetAnimation("atk1", false);
                        }
                        break;

                    case "11004":
                        {
                            // With m_atkRange 2 the threshold is 0.5. A target 0.8 away
                            // horizontally gets atk1, the projectile branch in EventAttack, and
                            // one 0.3 away gets atk2, the direct hit.
                            if (GetDistanceX(transform.position, m_Target.position) > m_atkRange * 0.25f)
                            {
                                SetAnimation("atk1", false);
                            }
                            else
                            {
                                SetAnimation("atk2", false);
                            }
                        }
                        break;

                    case "11005":
                        {
                            if (GetDistanceX(transform.position, m_Target.position) > m_atkRange * 0.25f)
                            {
                                SetAnimation("atk1", false);
                            }
                            else
                            {
                                SetAnimation("atk2", false);
                            }
                        }
                        break;

                    //random move
                    case "11006":
                        {
                            // Weights 80 and 20 give index 0, atk1, about 80% of the time, and
                            // skill1 otherwise; skill1 here takes the summoning branch in
                            // EventAttack.
                            switch (RandomProbability(new int[] { 80, 20 }))
                            {
                                case 0:
                                    SetAnimation("atk1", false);
                                    break;

                                case 1:
                                    SetAnimation("skill1", false);
                                    break;
                            }
                        }
                        break;

                    case "11007":
                        {
                            SetAnimation("atk1", false);
                        }
                        break;

                    //random move
                    case "11008":
                        {
                            // Even odds between atk1 and atk2. EventAttack ignores the name for
                            // this ID, so both deal the same hit.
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

                    case "11009":
                        {
                            switch (RandomProbability(new int[] { 80, 20 }))
                            {
                                case 0:
                                    SetAnimation("atk1", false);
                                    break;

                                case 1:
                                    SetAnimation("skill1", false);
                                    break;
                            }
                        }
                        break;

                    case "11010":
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

                    case "11011":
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

                    case "11012":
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

                    case "11013":
                        {
                            SetAnimation("atk1", false);
                        }
                        break;

                    case "11014":
                        {
                            // skill1 leads to the effect-plus-hit branch in EventAttack, and atk1
                            // to the bl_11014 projectile.
                            switch (RandomProbability(new int[] { 80, 20 }))
                            {
                                case 0:
                                    SetAnimation("atk1", false);
                                    break;

                                case 1:
                                    SetAnimation("skill1", false);
                                    break;
                            }
                        }
                        break;

                    case "11015":
                        {
                            SetAnimation("atk1", false);
                        }
                        break;

                    case "11016":
                        {
                            SetAnimation("atk1", false);
                        }
                        break;

                    case "11017":
                        {
                            SetAnimation("atk1", false);
                        }
                        break;

                    case "11018":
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

                    case "11019":
                        {
                            switch (RandomProbability(new int[] { 80, 20 }))
                            {
                                case 0:
                                    SetAnimation("atk1", false);
                                    break;

                                case 1:
                                    SetAnimation("skill1", false);
                                    break;
                            }
                        }
                        break;

                    case "11020":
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

                    case "11021":
                        {
                            SetAnimation("atk1", false);
                        }
                        break;

                    case "11022":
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

                    case "11023":
                        {
                            SetAnimation("atk1", false);
                        }
                        break;

                    case "12001":
                        {
                            SetAnimation("atk1", false);
                        }
                        break;

                    case "12002":
                        {
                            SetAnimation("atk1", false);
                        }
                        break;

                    case "12003":
                        {
                            SetAnimation("atk1", false);
                        }
                        break;

                    case "12004":
                        {
                            if (GetDistanceX(transform.position, m_Target.position) > m_atkRange * 0.25f)
                            {
                                SetAnimation("atk1", false);
                            }
                            else
                            {
                                SetAnimation("atk2", false);
                            }
                        }
                        break;

                    case "12005":
                        {
                            if (GetDistanceX(transform.position, m_Target.position) > m_atkRange * 0.25f)
                            {
                                SetAnimation("atk1", false);
                            }
                            else
                            {
                                SetAnimation("atk2", false);
                            }
                        }
                        break;

                    case "12006":
                        {
                            SetAnimation("atk1", false);
                        }
                        break;

                    case "12007":
                        {
                            switch (RandomProbability(new int[] { 80, 20 }))
                            {
                                case 0:
                                    SetAnimation("atk1", false);
                                    break;

                                case 1:
                                    SetAnimation("skill1", false);
                                    break;
                            }
                        }
                        break;

                    case "12008":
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

                    case "12009":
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

                    case "12010":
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

                    case "12011":
                        {
                            switch (RandomProbability(new int[] { 80, 20 }))
                            {
                                case 0:
                                    SetAnimation("atk1", false);
                                    break;

                                case 1:
                                    SetAnimation("skill1", false);
                                    break;
                            }
                        }
                        break;

                    case "12012":
                        {
                            // A skill1 roll also ends this unit, because OnAnimationComplete
                            // destroys 12012 when skill1 finishes.
                            switch (RandomProbability(new int[] { 80, 20 }))
                            {
                                case 0:
                                    SetAnimation("atk1", false);
                                    break;

                                case 1:
                                    SetAnimation("skill1", false);
                                    break;
                            }
                        }
                        break;

                    case "12013":
                        {
                            SetAnimation("atk1", false);
                        }
                        break;

                    case "12014":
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

                    case "12015":
                        {
                            SetAnimation("atk1", false);
                        }
                        break;

                    case "12016":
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

                    case "12017":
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

                    case "12018":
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

                    case "12019":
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

                    case "12020":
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

                    case "13001":
                        {
                            SetAnimation("atk1", false);
                        }
                        break;

                    case "13002":
                        {
                            SetAnimation("atk1", false);
                        }
                        break;

                    case "13003":
                        {
                            SetAnimation("atk1", false);
                        }
                        break;

                    case "13004":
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

                    case "13005":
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

                    case "13006":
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

                    case "13007":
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

                    case "13008":
                        {
                            SetAnimation("atk1", false);
                        }
                        break;

                    case "13009":
                        {
                            SetAnimation("atk1", false);
                        }
                        break;

                    case "13010":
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

                    case "13011":
                        {
                            SetAnimation("atk1", false);
                        }
                        break;

                    case "13012":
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

                    case "13013":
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

                    case "13014":
                        {
                            SetAnimation("atk1", false);
                        }
                        break;

                    case "13015":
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

                    case "51001":
                        {
                            SetAnimation("atk1", false);
                        }
                        break;

                    case "51005":
                        {
                            if (GetDistanceX(transform.position, m_Target.position) > m_atkRange * 0.25f)
                            {
                                SetAnimation("atk1", false);
                            }
                            else
                            {
                                SetAnimation("atk2", false);
                            }
                        }
                        break;
                }
                // Faces the target once the animation is chosen; a target on the left sets FlipX.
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
                // Nothing on the mask is in attack range, so the target is dropped even if it
                // still exists, and search asks for the nearest opponent again.
                m_Target = null;
                currentState = EnemyState.search;
            }
        }
    }

    /// <summary>
    /// Acts only when there is no target. It asks the controller for the nearest object in the
    /// opposite camp list (listCampB for partners, listCampA for monsters), records the midpoint
    /// and starts running. With no opponent it stops the agent and goes to wait, which sends it
    /// straight back to search, so an idle unit alternates between the two states every frame.
    /// </summary>
    private void Search()
    {
        if (m_Target == null)
        {
            GameObject obj = scrGameController.GetEnemyNearest(gameObject, isPartner ? scrGameController.listCampB : scrGameController.listCampA);
            if (obj != null)
            {
                m_Target = obj.transform;
                // Midpoint from CalculateMidVector, taken at the moment of selection and not
                // updated as either unit moves.
                m_centerTarget = CalculateMidVector(transform.position, m_Target.position);
                currentState = EnemyState.run;
            }
            else
            {
                m_Target = null;
                agent.SetDestination(transform.position);
                currentState = EnemyState.wait;
            }
        }
    }

    /// <summary>
    /// Runs while the agent paths toward the target. Its overlap uses Physics2D's default layers
    /// rather than the enemy mask, so it can return this unit's own collider or any nearby one.
    /// Finding nothing, or only itself, returns the unit to run, which re-checks the search radius;
    /// finding another collider makes it sidestep through Look.
    /// </summary>
    private void Reach()
    {
        if (m_Target == null)
        {
            currentState = EnemyState.search;
        }
        else
        {
            Collider2D scanner = Physics2D.OverlapCircle(
                transform.TransformPoint(0, 0.15f, 0), m_reachRange);
            if (scanner == null)
            {
                currentState = EnemyState.run;
            }
            else
            {
                // The query can return the unit's own collider because no layer filter excludes
                // it.
                if (scanner.gameObject != gameObject)
                {
                    Look(transform, scanner.gameObject.transform);
                }
                else
                {
                    currentState = EnemyState.run;
                }
            }
        }
    }

    /// <summary>
    /// Sidesteps a nearby collider b by moving this unit a: upward with random horizontal jitter
    /// when a is to the right of b, and downward with mirrored jitter otherwise. Any Obstacle_Layer
    /// collider within the reach radius cancels the sidestep and returns to run. The step is
    /// m_MoveSpeed times frame time, so speed 2 at 0.02 s moves 0.04 units vertically with up to
    /// 0.04 sideways.
    /// </summary>
    private void Look(Transform a, Transform b)
    {
        Collider2D obstacle = Physics2D.OverlapCircle(
            transform.TransformPoint(0, 0.15f, 0), m_reachRange, 1 << LayerMask.NameToLayer("Obstacle_Layer"));
        if (a.position.x > b.position.x)
        {
            if (obstacle == null)
            {
                // Translate without a Space argument moves in local space, so a rotated transform
                // turns the step; the move bypasses the agent.
                transform.Translate(new Vector2(Random.Range(-1f, 1f), 1f) * m_MoveSpeed * Time.deltaTime);
            }
            else
            {
                currentState = EnemyState.run;
            }
        }
        else
        {
            if (obstacle == null)
            {
                transform.Translate(-new Vector2(Random.Range(-1f, 1f), 1f) * m_MoveSpeed * Time.deltaTime);
            }
            else
            {
                currentState = EnemyState.run;
            }
        }
    }

    /// <summary>
    /// Subtracts damage reduced by flat defense, but only when the damage exceeds the defense. With
    /// m_Def 5, a hit of 12 removes 7 HP while a hit of 4 removes the full 4. A surviving unit
    /// updates its health bar. Reaching zero or below calls DieEventHandler, and every later hit
    /// while HP stays at or below zero calls it again.
    /// </summary>
    public void HitDamage(float damage)
    {
        if (damage > this.m_Def)
            currentHp -= (damage - this.m_Def);
        else
            currentHp -= damage;
        if (currentHp > 0)
        {
            UpdateHealthBar();
        }
        else
        {
            DieEventHandler();
        }
    }

    /// <summary>
    /// Same reduction as HitDamage(float), but on a lethal hit it invokes callback with true before
    /// DieEventHandler. The callback is not called on hits the unit survives, so a null callback
    /// throws only on a lethal hit.
    /// </summary>
    public void HitDamage(float damage, System.Action<bool> callback)
    {
        if (damage > this.m_Def)
            this.currentHp -= (damage - this.m_Def);
        else
            this.currentHp -= damage;
        if (this.currentHp > 0f)
        {
            this.UpdateHealthBar();
        }
        else
        {
            callback(true);
            this.DieEventHandler();
        }
    }

    /// <summary>
    /// Entry point for attacks. It spawns the hit-word popup and the blood effect first and then
    /// applies the damage, so the lethal hit still shows its effects. The popup is chosen from the
    /// raw damage, before defense.
    /// </summary>
    public void HitDamage(float damage, EffectType effect_type)
    {
        CreateHitType(damage);
        CreateEffect(effect_type);
        HitDamage(damage);
    }

    /// <summary>
    /// Slides the clip rect's x by the HP fraction: full HP gives x = 0, 30 of 120 gives x = -0.75,
    /// and zero gives -1, the value DieEventHandler sets directly. With width 1, the rect overlaps
    /// the unit range by the remaining fraction. The bar's parent is shown only if it was hidden,
    /// with a 0.5 s timer to hide it again, so hits while the bar is visible do not extend the
    /// timer.
    /// </summary>
    private void UpdateHealthBar()
    {
        m_ClipHealth.ClipRect = new Rect(-1 + (currentHp / m_Hp), 0f, 1f, 1f);
        if (!m_ClipHealth.transform.parent.gameObject.activeSelf)
        {
            m_ClipHealth.transform.parent.gameObject.SetActive(true);
            CancelInvoke("DisableHealthBar");
            // CancelInvoke first keeps a single hide timer pending.
            Invoke("DisableHealthBar", 0.5f);
        }
    }

    void DisableHealthBar()
    {
        m_ClipHealth.transform.parent.gameObject.SetActive(false);
    }

    /// <summary>
    /// Marks the unit as dying, empties the health bar and removes this object from its own camp
    /// list, so Search in other units no longer returns it; the actual shutdown waits for Die on
    /// the next Update. Removing an object that is already gone from a List leaves it unchanged, so
    /// repeated calls only set the state again.
    /// </summary>
    public void DieEventHandler()
    {
        currentState = EnemyState.die;
        m_ClipHealth.ClipRect = new Rect(-1f, 0f, 1f, 1f);

        List<GameObject> objs = isPartner ? scrGameController.listCampB : scrGameController.listCampA;
        foreach (GameObject obj in objs)
        {
            IDeath death = obj.GetComponent<IDeath>();
            if (death != null)
            {
            }
        }
        // Partners live in listCampA and monsters in listCampB, the mirror of the list each side
        // searches.
        if (gameObject.GetComponent<Enemy>().isPartner)
        {
            scrGameController.listCampA.Remove(gameObject);
        }
        else
        {
            scrGameController.listCampB.Remove(gameObject);
        }
    }

    /// <summary>
    /// Shuts the unit down without the death bookkeeping. It stops the agent, plays die so its
    /// completion destroys the object, sets isDie to halt Update and disables the collider. Unlike
    /// Die it pays no reward, and unlike DieEventHandler it leaves the camp lists unchanged.
    /// </summary>
    public void Clear()
    {
        agent.Stop();
        SetAnimation("die", false);

        isDie = true;

        m_Target = null;
        gameObject.GetComponent<Collider2D>().enabled = false;
    }

    /// <summary>
    /// Spawns the matching blood prefab 0.15 above this unit, the same local offset the range
    /// checks use. Effect types without a case spawn nothing.
    /// </summary>
    private void CreateEffect(EffectType effect_type)
    {
        switch (effect_type)
        {
            case EffectType.blood_red:
                GameSpawner.Instance.Create(Resources.Load<GameObject>("effect/general/blood_red"),
                    new Vector3(0f, 0.15f, 0f), transform);
                break;

            case EffectType.blood_white:
                GameSpawner.Instance.Create(Resources.Load<GameObject>("effect/general/blood_white"),
                    new Vector3(0f, 0.15f, 0f), transform);
                break;
        }
    }

    /// <summary>
    /// Chooses a hit-word popup. Damage at or above this unit's own average attack, computed with
    /// integer division, always shows crit: with m_AtkMin 10 and m_AtkMax 15, the threshold is 25 /
    /// 2 = 12. Otherwise a roll from 0 to 11 picks a word, with 1 and 4 leaving none, so 2 of 12
    /// ordinary hits show nothing. The roll never produces miss.
    /// </summary>
    private void CreateHitType(float damage)
    {
        HitType hit_type = HitType.none;
        if (damage >= (m_AtkMin + m_AtkMax) / 2)
        {
            hit_type = HitType.crit;
        }
        else
        {
            // The int overload excludes 12, giving the twelve cases below.
            int rand = UnityEngine.Random.Range(0, 12);
            switch (rand)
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
        // Words spawn 0.3 above the unit, above the 0.15 used for blood, so the two do not
        // overlap.
        switch (hit_type)
        {
            case HitType.none:
                break;

            case HitType.bzzt:
                GameSpawner.Instance.Create(Resources.Load<GameObject>("effect/general/bzzt"),
                    new Vector3(0f, 0.3f, 0f), transform);
                break;

            case HitType.crit:
                GameSpawner.Instance.Create(Resources.Load<GameObject>("effect/general/crit"),
                    new Vector3(0f, 0.3f, 0f), transform);
                break;

            case HitType.kapow:
                GameSpawner.Instance.Create(Resources.Load<GameObject>("effect/general/kapow"),
                    new Vector3(0f, 0.3f, 0f), transform);
                break;

            case HitType.kboom:
                GameSpawner.Instance.Create(Resources.Load<GameObject>("effect/general/kboom"),
                    new Vector3(0f, 0.3f, 0f), transform);
                break;

            case HitType.miss:
                GameSpawner.Instance.Create(Resources.Load<GameObject>("effect/general/miss"),
                    new Vector3(0f, 0.3f, 0f), transform);
                break;

            case HitType.oof:
                GameSpawner.Instance.Create(Resources.Load<GameObject>("effect/general/oof"),
                    new Vector3(0f, 0.3f, 0f), transform);
                break;

            case HitType.pow:
                GameSpawner.Instance.Create(Resources.Load<GameObject>("effect/general/pow"),
                    new Vector3(0f, 0.3f, 0f), transform);
                break;

            case HitType.puff:
                GameSpawner.Instance.Create(Resources.Load<GameObject>("effect/general/puff"),
                    new Vector3(0f, 0.3f, 0f), transform);
                break;

            case HitType.shunt:
                GameSpawner.Instance.Create(Resources.Load<GameObject>("effect/general/shunt"),
                    new Vector3(0f, 0.3f, 0f), transform);
                break;

            case HitType.sok:
                GameSpawner.Instance.Create(Resources.Load<GameObject>("effect/general/sok"),
                    new Vector3(0f, 0.3f, 0f), transform);
                break;

            case HitType.whaam:
                GameSpawner.Instance.Create(Resources.Load<GameObject>("effect/general/whaam"),
                    new Vector3(0f, 0.3f, 0f), transform);
                break;

            case HitType.zap:
                GameSpawner.Instance.Create(Resources.Load<GameObject>("effect/general/zap"),
                    new Vector3(0f, 0.3f, 0f), transform);
                break;
        }
    }

    /// <summary>
    /// Halfway point between the two vectors; (0, 0) and (4, 2) give (2, 1).
    /// </summary>
    private Vector2 CalculateMidVector(Vector2 first, Vector2 second)
    {
        return Vector2.Lerp(first, second, 0.5f);
    }

    /// <summary>
    /// Horizontal gap only, so a target straight above or below counts as distance zero and gets
    /// the close-range animation.
    /// </summary>
    private float GetDistanceX(Vector3 current, Vector3 target)
    {
        return System.Math.Abs(current.x - target.x);
    }

    /// <summary>
    /// Weighted pick: scales Random.value to the range 0 to total and subtracts each weight until
    /// the point falls inside one. For { 80, 20 }, a value of 0.85 gives 85, which is not below 80;
    /// subtracting leaves 5, which is below 20, so index 1 is returned. Random.value can equal 1,
    /// making the point equal total; the loop then falls through to the last index. An empty array
    /// returns -1.
    /// </summary>
    private int RandomProbability(int[] probs)
    {
        var total = 0;

        foreach (int elem in probs)
        {
            total += elem;
        }

        var randomPoint = UnityEngine.Random.value * total;

        for (var i = 0; i < probs.Length; i++)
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
        // Reached only when the point equals total, which maps that case to the last index.
        return probs.Length - 1;
    }

    /// <summary>
    /// Editor gizmos centred on the same offset point the overlaps use: the search radius in yellow
    /// and the reach radius in red. SetData loads both from one value, so the two circles coincide.
    /// </summary>
    void OnDrawGizmos()
    {
        DebugExtension.DrawCircle(transform.TransformPoint(0, 0.15f, 0), new Vector3(0, 0, 1), Color.yellow, m_atkSearch);
        DebugExtension.DrawCircle(transform.TransformPoint(0, 0.15f, 0), new Vector3(0, 0, 1), Color.red, m_reachRange);
    }

    /// <summary>
    /// Coroutine that calls method and then waits interval seconds, invokeCount times. The first
    /// call is immediate, and the loop ends one interval after the last call; a count of zero or
    /// less calls nothing. Like any coroutine started on this component, it stops if the object is
    /// destroyed or deactivated.
    /// </summary>
    public IEnumerator InvokeMethod(System.Action method, float interval, int invokeCount)
    {
        var i = 0;
        while (i < invokeCount)
        {
            method();
            yield return new WaitForSeconds(interval);
            i++;
        }
    }

    /// <summary>
    /// Same loop, then calls complete after the final wait. With count 1 and interval 3.9, method
    /// runs at once and complete runs 3.9 s later. If the coroutine stops early, complete never
    /// runs.
    /// </summary>
    public IEnumerator InvokeMethod(System.Action method, float interval, int invokeCount, System.Action complete)
    {
        var i = 0;
        while (i < invokeCount)
        {
            method.Invoke();
            yield return new WaitForSeconds(interval);
            i++;
        }

        complete.Invoke();
    }

    /// <summary>
    /// Fixed 150 damage through HitDamage(float), so defense still applies (defense 30 leaves 120),
    /// and no hit popup or blood effect is spawned.
    /// </summary>
    public void Thunder()
    {
        HitDamage(150);
    }

    /// <summary>
    /// Attaches the poison effect to this unit and deals 2% of current HP once a second for 8
    /// ticks, then destroys the effect. Each tick uses the HP that is left, so the ticks shrink:
    /// from 100 HP with m_Def at 2 or more, every tick lands in full, 2 then 1.96 and so on, about
    /// 14.9 in total. Ticks that exceed m_Def are cut by defense instead.
    /// </summary>
    public void Poison()
    {
        GameObject poison = GameSpawner.Instance.Create(m_EffectPoison, Vector3.zero, transform);
        StartCoroutine(InvokeMethod(
        () =>
            {
                // Once isDie is set the ticks deal nothing, but the loop still runs to its end, so
                // the effect is destroyed on schedule.
                if (!isDie)
                {
                    float damage = currentHp * 0.02f;
                    HitDamage(damage);
                }
            },
            1f,
            8,
            () =>
            {
                Destroy(poison);
            }
            ));
    }

    /// <summary>
    /// Zeroes the Spine time scale and the agent's max speed at once, then after 3.9 s restores
    /// time scale 1 and m_MoveSpeed and destroys the effect. While frozen, no animation events or
    /// completions fire, so an attack in progress deals no damage until release, but Update still
    /// runs the states. The restore runs even if the freeze step was skipped because the unit had
    /// died, and an earlier overlapping Freeze ends a later one early.
    /// </summary>
    public void Freeze()
    {
        GameObject freeze = GameSpawner.Instance.Create(m_EffectFreeze, Vector3.zero, transform);
        StartCoroutine(InvokeMethod(
            () =>
            {
                if (!this.isDie)
                {
                    // Time scale 0 stops the skeleton in place, and with it the event and
                    // completion callbacks that drive attack.
                    m_Animation.timeScale = 0f;
                    _agent.maxSpeed = 0f;
                }
            },
            3.9f,
            1,
            () =>
            {
                // Restores fixed values rather than the values saved before the freeze, so a speed
                // set during the freeze is overwritten.
                m_Animation.timeScale = 1;
                _agent.maxSpeed = m_MoveSpeed;
                Destroy(freeze);
            }
            ));
    }

    #region EFFECT
    public void Wrathup()
    {
    }

    public void Speedup()
    {
    }

    public void HpRecovery()
    {
    }

    public void Mist()
    {
        if (isPartner)
        {
        }
    }

    public void Stun(float time)
    {
    }
    #endregion
}
