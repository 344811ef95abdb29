/*
 * Drives a unit that fights targets drawn from gameController.listCampB. Every 0.25 s a coroutine
 * asks GameController for a target, and Update walks the PolyNavAgent toward it, switches to
 * Attacking once a collider on the allowed layers is within atkRange, and every atkInterval
 * seconds starts an attack animation. A Spine event during that animation hands the state's string
 * form to the attached IAttack, and the animation's completion returns to wait, or destroys the
 * object after die. Incoming damage runs through the HitDamage overloads, which subtract defense,
 * redraw the clipped health bar and call Die at zero. Buff methods change atk, atkInterval, def
 * and currentHp for a time through InvokeMethod coroutines and restore saved values afterwards.
 */
using UnityEngine;
using Spine.Unity;
using System.Collections;
using System.Collections.Generic;
using System;

public class SoldierEntity : MonoBehaviour, IHealth, IDeath, IEffect {

    /// <summary>
    /// Searching is set when FindTarget starts, Chasing when it finds a target, Attacking when a
    /// collider comes within atkRange, and Idle after the target dies; Update picks its branch from
    /// these.
    /// </summary>
    public enum State {
        Searching,
        Idle,
        Chasing,
        Attacking}   

    private SoldierEntity.State currentState;

    //Components
    [Header ("___Components___")]
    public tk2dClippedSprite clipHealth;
    public SkeletonAnimation skeletonAnimation;
    SoldierItem soldierDatabase;
    PolyNavAgent navAgent;
    public GameController gameController;
    private EnemyEntity enemy;
    private BossEntity boss;
    /// <summary>
    /// Set from the target's IHealth component at the moment Chasing turns into Attacking.
    /// </summary>
    public IHealth healthTarget;
    /// <summary>
    /// Looked up on the first animation event and cached afterwards.
    /// </summary>
    private IAttack attack; // Interface for attack method
    /// <summary>
    /// The current target's IDeath; its OnKilled is subscribed on entering Attacking and
    /// unsubscribed when the target leaves atkSearch or in OnDestroy.
    /// </summary>
    private IDeath death; // Interface for death method    

    //Others
    [Header ("___Others___")]
    public Transform center;
    public GameObject healthBar;
    public GameObject target;
    /// <summary>
    /// Built in Start as every layer except five, so the atkRange overlap in Update only sees
    /// colliders on the rest.
    /// </summary>
    private LayerMask ignoreLayerMask;   
    PathologicalGames.SpawnPool spawnPool;

    // event
    public event EventHandler OnKilled;

    //Properties
    [Header ("___Properties___")]
    public string id;
    /// <summary>
    /// Set by the OnGameWinLose event and never cleared here; it freezes Update and ends the
    /// FindTarget loop.
    /// </summary>
    private bool isGameWinLose;
    /// <summary>
    /// True while locked on in Attacking; FindTarget only looks for a new target while this is
    /// false.
    /// </summary>
    private bool hasTarget;
    private bool dead;
    /// <summary>
    /// Seconds accumulated toward the next attack; reset to 0 once it passes atkInterval.
    /// </summary>
    private float timeUpdate;
    /// <summary>
    /// Float, so partial damage adds up and the health bar ratio is not truncated; MappingData
    /// resets it to hp on each enable.
    /// </summary>
    private float currentHp;
    public int hp;
    public int atkMin;
    public int atkMax;
    public int def;
    public float atkRange;
    public float atkSearch;
    public float moveSpeed;
    public float atkInterval;        

    //Buff
    // ... Wrathup
    private GameObject wrathup_resource;
    private GameObject wrathup;
    /// <summary>
    /// atkMin and atkMax from before Wrathup, put back when the buff ends or is renewed.
    /// </summary>
    private int m_AtkMin_save;
    private int m_AtkMax_save;
    IEnumerator wrathup_IEnumerator;
    // ... Speedup
    private GameObject speedup_resource;
    private GameObject speedup;
    /// <summary>
    /// atkInterval from before Speedup, put back when the buff ends or is renewed.
    /// </summary>
    private float m_AttackInterval_save;
    IEnumerator speedup_IEnumerator;
    // ... hp_recovery
    IEnumerator hprecovery_IEnumerator;
    private GameObject hprecovery_resource;
    private GameObject hprecovery;   
    // ... mist
    private int m_Def_save;    
    /// <summary>
    /// Number of Mist effects still running; def is saved when this goes from 0 to 1 and restored
    /// when it returns to 0.
    /// </summary>
    private int m_MistCount;
    
    static Dictionary<string, int> jo;
    static Dictionary<string, int> jp;
   
    /// <summary>
    /// Copies stats from DataSoldier.soldierDictionary by id and refills currentHp; an id missing
    /// from the dictionary throws KeyNotFoundException. It runs from OnEnable, so a re-enabled unit
    /// is back at full stats, which also overwrites any buffed atk, def or atkInterval.
    /// </summary>
    void MappingData() {
        soldierDatabase = DataSoldier.soldierDictionary[id];

        hp = soldierDatabase.hp;
        atkMin = soldierDatabase.attack_min;
        atkMax = soldierDatabase.attack_max;
        def = soldierDatabase.defense;
        atkRange = soldierDatabase.attack_area;
        atkSearch = soldierDatabase.attack_search;
        moveSpeed = soldierDatabase.move_speed;
        atkInterval = soldierDatabase.attack_interval;
        currentHp = hp;
    }

    void Awake ()
    {
        // Fetched in Awake because OnEnable, which runs before Start, already subscribes to
        // navAgent events.
        navAgent = GetComponent <PolyNavAgent> ();     
        
    }

    void Start ()
    {
        // Init
        navAgent.maxSpeed = moveSpeed;
        // moveSpeed is already loaded by MappingData in OnEnable; stopping distance is a quarter
        // of attack range, e.g. atkRange 2 gives 0.5.
        navAgent.avoidRadius = 0.15f;
        navAgent.lookAheadDistance = 0.5f;
        navAgent.stoppingDistance = atkRange / 4f;
        // Sets the bits of the five named layers and inverts them. A layer name that does not
        // exist yields -1, and 1 << -1 shifts by 31 in C#, so bit 31 would be excluded instead.
        ignoreLayerMask = ~(1 << LayerMask.NameToLayer ("Default") | 1 << LayerMask.NameToLayer ("Obstacle_Layer") | 1 << LayerMask.NameToLayer ("Soldier_Layer") | 1 << LayerMask.NameToLayer ("BulletMonster_Layer") | 1 << LayerMask.NameToLayer ("BulletSoldier_Layer"));

        // Events
        skeletonAnimation.state.Event += OnAnimationEvent;
        // Spine listeners are attached in Start and removed in OnDestroy, so they persist across
        // disable and enable. FindTarget below is started only here, so deactivating the object
        // ends it and a later OnEnable does not restart it.
        skeletonAnimation.state.Complete += OnAnimationComplete;

        // Call Coroutine
        StartCoroutine (FindTarget ());  

        // Spawn Pool
        spawnPool = PathologicalGames.PoolManager.Pools ["PoolManager"];

    }

    void OnEnable ()
    {
        // Stats reload before any listener is attached, on every enable; OnDisable removes the
        // same listeners, so there is one subscription each.
        MappingData ();
        GameEventManager.StartListening ("OnGameWinLose", OnGameWinLose);       
        navAgent.OnDestinationInvalid += OnDestinationInvalid;
        navAgent.OnDestinationReached += OnDestinationReached;
    }

    void OnDisable ()
    {
        GameEventManager.StopListening ("OnGameWinLose", OnGameWinLose);                  
        navAgent.OnDestinationInvalid -= OnDestinationInvalid;
        navAgent.OnDestinationReached -= OnDestinationReached;
    }

    public void OnDestroy()
    {
        if (skeletonAnimation != null) {
            skeletonAnimation.state.Event -= OnAnimationEvent;
            skeletonAnimation.state.Complete -= OnAnimationComplete;           
        }
        // Drops the subscription to a target still being attacked, so its death no longer calls
        // into this destroyed object.
        if (death != null) death.OnKilled -= OnTargetDeath;
    }

    void OnGameWinLose (GameEventArgs arg0) {
        isGameWinLose = true;
    }

    void OnDestinationInvalid ()
    {
    }

    void OnDestinationReached ()
    {
    }

    /// <summary>
    /// Each frame, unless the unit is dead or the game has ended: Idle and Searching hold position,
    /// Chasing runs toward target and checks for a collider in atkRange, and Attacking counts
    /// toward the next attack. With no target, it clears hasTarget and waits in place.
    /// </summary>
    void Update()
    {
        if (dead || isGameWinLose) {
            return;
        }

        if (target != null) {
            if (currentState == State.Idle) {
                SetAnimation("wait", true);               
                navAgent.SetDestination(transform.position);
            } else if (currentState == State.Searching) {
                SetAnimation("wait", true);
                navAgent.SetDestination(transform.position);
            } else if (currentState == State.Chasing) {
                SetAnimation("run", true);
                navAgent.SetDestination(target.transform.position);                

                if (!hasTarget) { 
                    // The result is only tested for null, so any collider on the allowed layers
                    // within atkRange of center starts the attack on target.
                    Collider2D hitCollider = Physics2D.OverlapCircle(center.position, atkRange, ignoreLayerMask);
                    if (hitCollider != null) {
                        hasTarget = true;
                        SetAnimation("wait", true);
                        // avoidRadius is zero while attacking and is set back to 0.15 when the
                        // target leaves atkSearch or dies.
                        navAgent.avoidRadius = 0;
                        navAgent.SetDestination(transform.position);
                        // healthTarget and death are captured here, so they belong to the target
                        // at the moment the attack starts.
                        healthTarget = target.GetComponent<IHealth>();
                        death = target.GetComponent<IDeath>();
                        if (death != null) {
                            death.OnKilled += OnTargetDeath;
                        }
                        currentState = State.Attacking;
                    }
                } 
            } else if (currentState == State.Attacking) {                
                // Only horizontal distance counts: x=1 and x=4 give 3, so with atkSearch 2.5 the
                // lock is released.
                float distanceToTarget = GetDistanceX(transform.position, target.transform.position);
                if (distanceToTarget > atkSearch) {
                    // Clearing hasTarget lets FindTarget pick again on its next 0.25 s pass. The
                    // state stays Attacking, so attacks on the current target continue until then.
                    hasTarget = false;
                    navAgent.avoidRadius = 0.15f;
                    if (death != null) death.OnKilled -= OnTargetDeath;
                }

                // Example: with atkInterval 1.2 at 60 fps, Attack fires on roughly the 73rd frame.
                // timeUpdate is reset to 0 rather than reduced by the interval, so leftover time
                // is discarded.
                timeUpdate += Time.deltaTime;
                if (timeUpdate > this.atkInterval) {
                    timeUpdate = 0;

                    Attack();
                }
            }

            // Flips the skeleton when the target is to the left, so it faces the target.
            if (target.transform.position.x < transform.position.x) {
                skeletonAnimation.skeleton.FlipX = true;
            } else {
                skeletonAnimation.skeleton.FlipX = false;
            }

            // z is set equal to y each frame, e.g. y -1.5 gives z -1.5.
            transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.y);
        } else {
            hasTarget = false;
            SetAnimation("wait", true);
            navAgent.SetDestination(transform.position);
        }
    }    

    /// <summary>
    /// Picks the attack animation by id. 51001–51008 and 52001–52004 play atk1. 52005–52008 play
    /// atk2 when the target is more than a quarter of atkRange away on x, and atk1 otherwise. Any
    /// other id plays nothing, and damage is dealt later through the animation event, not here.
    /// </summary>
    private void Attack() {
        switch (id) {
            case "51001":
                SetAnimation("atk1", false);
                break;
            case "51002":
                SetAnimation("atk1", false); 
                break;
            case "51003":
                SetAnimation("atk1", false); 
                break;
            case "51004":
                SetAnimation("atk1", false); 
                break;                
            case "51005":
                SetAnimation("atk1", false); 
                break;                
            case "51006":
                SetAnimation("atk1", false); 
                break;                
            case "51007":
                SetAnimation("atk1", false); 
                break;                
            case "51008":
                SetAnimation("atk1", false); 
                break;                
            case "52001":
                SetAnimation("atk1", false); 
                break;                
            case "52002":
                SetAnimation("atk1", false); 
                break;                
            case "52003":
                SetAnimation("atk1", false); 
                break;                
            case "52004":
                SetAnimation("atk1", false); 
                break;                
            case "52005":
                // Example: atkRange 2 gives a threshold of 0.5, so a target 0.8 away on x gets
                // atk2 and one 0.3 away gets atk1.
                if (GetDistanceX(transform.position, target.transform.position) > atkRange * 0.25f) {
                    SetAnimation("atk2", false);              
                } else {
                    SetAnimation("atk1", false); 
                }
                break;                
            case "52006":
                if (GetDistanceX(transform.position, target.transform.position) > atkRange * 0.25f) {
                    SetAnimation("atk2", false);              
                } else {
                    SetAnimation("atk1", false); 
                }
                break;                
            case "52007":
                if (GetDistanceX(transform.position, target.transform.position) > atkRange * 0.25f) {
                    SetAnimation("atk2", false);              
                } else {
                    SetAnimation("atk1", false); 
                }
                break;                
            case "52008":
                if (GetDistanceX(transform.position, target.transform.position) > atkRange * 0.25f) {
                    SetAnimation("atk2", false);              
                } else {
                    SetAnimation("atk1", false); 
                }
                break;             
        }
    }   

    /// <summary>
    /// Skips the call when the state's string form already equals the requested name, so Update
    /// calling this every frame does not restart a looping wait or run.
    /// </summary>
    void SetAnimation (string strNameAnim, bool loop)
    {
        if (skeletonAnimation.state.ToString() != strNameAnim) {
            skeletonAnimation.state.SetAnimation(0, strNameAnim, loop);
        }
    }

    // Processing event by animation
    private void OnAnimationEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
        // Only events whose string form is "event" cause a hit. The IAttack is looked up on first
        // use, and state.ToString() lets it choose its branch by the playing animation's name,
        // such as atk1.
        if (e.ToString() == "event") {
            if (attack == null) {
                attack = GetComponent<IAttack>();
            }

            attack.TakeDamage(state.ToString());           
        }
    }

    // Processing complete by animation
    private void OnAnimationComplete(Spine.AnimationState state, int trackIndex, int loopCount)
    {
        // Attack and skill animations fall back to looping wait when they end, and the end of die
        // destroys the object, which completes what Die and Clear start.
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
            case "die":
                Destroy(gameObject);
                break;                                  
        }        
    }

    // Coroutine method
    IEnumerator FindTarget ()
    {
        // Loops until the game ends, polling every 0.25 s and searching only while no target is
        // locked. A found target moves the state to Chasing, even from Idle, and a null result
        // clears target, which sends Update to its no-target branch.
        float refreshRate = 0.25f;
        currentState = SoldierEntity.State.Searching;
        while (!isGameWinLose) {

            if (!hasTarget) {               
                target = gameController.FindTarget (gameObject, gameController.listCampB);
                if (target != null) {
                    currentState = State.Chasing;
                }
            }

            yield return new WaitForSeconds (refreshRate);
        }
    }

    /// <summary>
    /// Raised through the target's OnKilled; clears the lock and goes Idle so FindTarget picks a
    /// new target on its next pass.
    /// </summary>
    void OnTargetDeath (object sender, EventArgs e)
    {        
        navAgent.avoidRadius = 0.15f;
        target = null;
        hasTarget = false;
        currentState = State.Idle;       
    }    

    /// <summary>
    /// Marks the unit dead so Update and HitDamage stop, and plays die, whose completion destroys
    /// the object. It empties the bar by clipping at x -1, disables the collider so overlaps no
    /// longer find it, leaves listCampA, and raises OnKilled for subscribers such as OnTargetDeath.
    /// </summary>
    public void Die() {
        dead = true;
        target = null;
        navAgent.Stop();
        SetAnimation("die", false);
        clipHealth.ClipRect = new Rect(-1f, 0f, 1f, 1f);
        gameObject.GetComponent<Collider2D>().enabled = false;
        gameController.listCampA.Remove(gameObject);

        if (OnKilled != null) {
            OnKilled(this, new EventArgs());
        }
    }

    /// <summary>
    /// Same shutdown as Die, but it leaves the health bar, listCampA and OnKilled untouched; the
    /// die animation still ends in Destroy.
    /// </summary>
    public void Clear() {
        navAgent.Stop();
        SetAnimation("die", false);     
        dead = true;
        target = null;
        gameObject.GetComponent<Collider2D>().enabled = false;       
    }

    void DisableHealthBar ()
    {
        healthBar.SetActive (false);
    }

    void EnableHealthBar ()
    {
        healthBar.SetActive (true);
    }

    /// <summary>
    /// ClipRect x is -1 + currentHp / hp: full health gives 0, half gives -0.5, and empty gives -1,
    /// as in Die. If the bar's parent is inactive, the bar is shown and hidden again 0.5 s later,
    /// and CancelInvoke clears any pending hide first.
    /// </summary>
    void UpdateHealthBar ()
    {
        clipHealth.ClipRect = new Rect (-1 + currentHp / hp, 0, 1, 1);
        if (!clipHealth.transform.parent.gameObject.activeSelf) {
            EnableHealthBar ();
            CancelInvoke ("DisableHealthBar");
            Invoke ("DisableHealthBar", 0.5f);
        }
    }

    // Processing Damage
    public void HitDamage(float damage) {
        // Hits on a dead unit are ignored, so a second lethal hit cannot call Die again.
        if (dead) {
            return;
        }
        // Defense is subtracted only when damage exceeds it: damage 10 with def 4 removes 6, while
        // damage 3 with def 4 removes the full 3.
        if (damage > def)
            currentHp -= damage - def;
        else
            currentHp -= damage;

        if (currentHp > 0) {
            UpdateHealthBar();
        } else {
            Die();
        }
    }

    // Processing Damage with callback
    public void HitDamage(float damage, System.Action<bool> callback) {
        // Same damage rule as HitDamage(float); callback receives true only on the killing hit and
        // is not called when the unit survives or is already dead.
        if (dead) {
            return;
        }
        if (damage > def)
            currentHp -= damage - def;
        else
            currentHp -= damage;

        if (currentHp > 0) {
            UpdateHealthBar();
        } else {
            Die();
            callback(true);
        }
    }

    // Processing Damage with effect
    public void HitDamage(float damage, EffectType effect_type) {
        // The hit text and blood are spawned before the damage is applied, even on a dead unit,
        // since only HitDamage(float) checks dead.
        CreateHitType(damage);       
        CreateEffect(effect_type);
        HitDamage(damage);
    }

    // Display Hit Type
    private void CreateHitType(float damage) {
        // Half of all hits show no text. Otherwise, damage at or above the integer midpoint of
        // this unit's own atkMin and atkMax shows crit, e.g. 5 and 10 give 15 / 2 = 7. Below that,
        // one of 12 values is drawn, where 1 and 4 leave none, so non-crit text appears with
        // chance 0.5 × 10/12.
        if (UnityEngine.Random.value < 0.5f) { 

            HitType hit_type = HitType.none;
              
            if(damage >= (atkMin + atkMax) / 2) {
                hit_type = HitType.crit;
            } else {                              
                switch (UnityEngine.Random.Range (0, 12)) {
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

            // Each text is spawned from the pool by a key matching the enum name, placed 0.3 units
            // above this unit in local space, and started through its HitTypeHandler.
            switch (hit_type) {
                case HitType.none:                    
                    break;
                case HitType.bzzt:
                    Transform bzzt = spawnPool.Spawn (GameResources.Instance.m_Resources ["bzzt"]);
                    bzzt.transform.position = transform.TransformPoint (0, 0.300f, 0);     
                    bzzt.GetComponent<HitTypeHandler>().PlayAnimation();
                    break;                    
                case HitType.crit:
                    Transform crit = spawnPool.Spawn (GameResources.Instance.m_Resources ["crit"]);
                    crit.transform.position = transform.TransformPoint (0, 0.300f, 0);     
                    crit.GetComponent<HitTypeHandler>().PlayAnimation();
                    break;          
                case HitType.kapow:
                    Transform kapow = spawnPool.Spawn (GameResources.Instance.m_Resources ["kapow"]);
                    kapow.transform.position = transform.TransformPoint (0, 0.300f, 0);      
                    kapow.GetComponent<HitTypeHandler>().PlayAnimation();
                    break;     
                case HitType.kboom:
                    Transform kboom = spawnPool.Spawn (GameResources.Instance.m_Resources ["kboom"]);
                    kboom.transform.position = transform.TransformPoint (0, 0.300f, 0);      
                    kboom.GetComponent<HitTypeHandler>().PlayAnimation();
                    break;     
                case HitType.miss:  
                    Transform miss = spawnPool.Spawn (GameResources.Instance.m_Resources ["miss"]);
                    miss.transform.position = transform.TransformPoint (0, 0.300f, 0);      
                    miss.GetComponent<HitTypeHandler>().PlayAnimation();
                    break;   
                case HitType.oof:
                    Transform oof = spawnPool.Spawn (GameResources.Instance.m_Resources ["oof"]);
                    oof.transform.position = transform.TransformPoint (0, 0.300f, 0);      
                    oof.GetComponent<HitTypeHandler>().PlayAnimation();
                    break;
                case HitType.pow:
                    Transform pow = spawnPool.Spawn (GameResources.Instance.m_Resources ["pow"]);
                    pow.transform.position = transform.TransformPoint (0, 0.300f, 0);     
                    pow.GetComponent<HitTypeHandler>().PlayAnimation();
                    break;         
                case HitType.puff:
                    Transform puff = spawnPool.Spawn (GameResources.Instance.m_Resources ["puff"]);
                    puff.transform.position = transform.TransformPoint (0, 0.300f, 0);      
                    puff.GetComponent<HitTypeHandler>().PlayAnimation();
                    break;         
                case HitType.shunt:
                    Transform shunt = spawnPool.Spawn (GameResources.Instance.m_Resources ["shunt"]);
                    shunt.transform.position = transform.TransformPoint (0, 0.300f, 0);      
                    shunt.GetComponent<HitTypeHandler>().PlayAnimation();
                    break;  
                case HitType.sok:
                    Transform sok = spawnPool.Spawn (GameResources.Instance.m_Resources ["sok"]);
                    sok.transform.position = transform.TransformPoint (0, 0.300f, 0);      
                    sok.GetComponent<HitTypeHandler>().PlayAnimation();
                    break;  
                case HitType.whaam:
                    Transform whaam = spawnPool.Spawn (GameResources.Instance.m_Resources ["whaam"]);
                    whaam.transform.position = transform.TransformPoint (0, 0.300f, 0);     
                    whaam.GetComponent<HitTypeHandler>().PlayAnimation();
                    break;       
                case HitType.zap:
                    Transform zap = spawnPool.Spawn (GameResources.Instance.m_Resources ["zap"]);
                    zap.transform.position = transform.TransformPoint (0, 0.300f, 0);     
                    zap.GetComponent<HitTypeHandler>().PlayAnimation();
                    break;
            }
        }
    }   

    // Create Effect (ex. blood)
    private void CreateEffect (EffectType effect_type) {  
        // Blood appears on half of the hits, 0.15 units above the origin in local space; any other
        // effect type spawns nothing.
        if (UnityEngine.Random.value < 0.5f) {         
            switch (effect_type) {
                case EffectType.blood_red:
                    Transform blood_red = spawnPool.Spawn (GameResources.Instance.m_Resources ["blood_red"]);
                    blood_red.transform.position = transform.TransformPoint (0, 0.15f, 0);  
                    break;
                case EffectType.blood_white:
                    Transform blood_white = spawnPool.Spawn (GameResources.Instance.m_Resources ["blood_white"]);
                    blood_white.transform.position = transform.TransformPoint (0, 0.15f, 0);  
                    break;
            }                                     
        }
    }

    /// <summary>
    /// Horizontal gap only; y and z are ignored.
    /// </summary>
    float GetDistanceX (Vector3 current, Vector3 target)
    {
        return System.Math.Abs(current.x - target.x);
    }   

    // Random probability
    int RandomProbability (int[] probs)
    {
        // Weighted pick: with probs {1,3} the total is 4, and a roll of 2.5 is not below 1, drops
        // to 1.5, is below 3, so index 1 is returned. The final return covers a roll equal to the
        // total, and an empty array returns -1.
        int count = 0;
        foreach (int x in probs)
            count += x;
        float randomPoint = UnityEngine.Random.value * count;
        for (int z = 0; z < probs.Length; z++) {
            if (randomPoint < probs [z])
                return z;
            randomPoint -= probs [z];
        }
        return probs.Length - 1;
    }

    /// <summary>
    /// Moves only y along a hump: 4(p − p²) is 0 at the start, 1 at p = 0.5 and 0 again at p = 1.
    /// With attackSpeed 1, the unit reaches attackPosition's y after about half a second and
    /// returns by about one second. attackPosition lies atkRange short of the target along the line
    /// to it, and target must be set.
    /// </summary>
    IEnumerator AdjustPosition ()
    {
        Vector3 originalPosition = transform.position;
        Vector3 dirToTarget = (target.transform.position - transform.position).normalized;
        Vector3 attackPosition = target.transform.position - dirToTarget * (atkRange);
        float attackSpeed = 1;
        float percent = 0;

        while (percent <= 1) {
            percent += Time.deltaTime * attackSpeed;
            float interpolation = (-Mathf.Pow (percent, 2) + percent) * 4;
            float y = Mathf.Lerp (originalPosition.y, attackPosition.y, interpolation);
            transform.position = new Vector3 (transform.position.x, y, transform.position.z);
            yield return null;
        }
    }

    void OnDrawGizmos ()
    {        
        // Draws the same atkRange circle around center that OverlapCircle tests in Update.
        DebugExtension.DrawCircle (center.position, new Vector3 (0, 0, 1), Color.red, atkRange);
    }

    // Invoke method Coroutine
    public IEnumerator InvokeMethod(System.Action method, float interval, int invokeCount) {

        // Calls method and then waits interval seconds, invokeCount times, so with count 1 and
        // interval 8 the method runs at once and the coroutine ends 8 s later; a count of 0 or
        // less runs nothing.
        for (int i = 0; i < invokeCount; i++) {
            method();
            yield return new WaitForSeconds(interval);
        }
    }

    // Invoke method Coroutine with callback
    public IEnumerator InvokeMethod(System.Action method, float interval, int invokeCount, System.Action complete) {

        // complete runs after the last wait, so with count 1 it comes interval seconds after the
        // single call.
        for (int i = 0; i < invokeCount; i++) {
            method();
            yield return new WaitForSeconds(interval);
        }

        complete();
    }

    // Buff
    // ... thunder
    public void Thunder() {
        
    }

    // ... poison
    public void Poison() {
       
    }

    // ... freeze
    public void Freeze() {
        
    }

    // ... wrathup
    public void Wrathup() {
        // A renewal first restores atk from the previous save and stops the old timer, so the new
        // save holds the unboosted values and boosts do not stack.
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
        // The boost applies at once and reverts 8 s later: atkMin 10 and atkMax 15 become 16 and
        // 24.
        wrathup_IEnumerator = InvokeMethod(() => {            
            atkMin = Mathf.RoundToInt(atkMin * 1.6f);
            atkMax = Mathf.RoundToInt(atkMax * 1.6f);
        }, 8, 1, () => {
            atkMin = m_AtkMin_save;
            atkMax = m_AtkMax_save;
            Destroy(wrathup);
        });

        StartCoroutine(wrathup_IEnumerator);
    }

    // ... speedup
    public void Speedup() {
        // A renewal first resets timeScale to 1 and atkInterval to its saved value, so a second
        // Speedup halves from the base again.
        if (speedup_IEnumerator != null) {
            speedup_resource = null;
            skeletonAnimation.timeScale = 1f;
            atkInterval = m_AttackInterval_save;
            Destroy(speedup);
            StopCoroutine(speedup_IEnumerator);
        }

        speedup_resource = Resources.Load<GameObject>("effect/prop/speedup");      
        speedup = GameSpawner.Instance.Create(speedup_resource, Vector3.zero, transform);        
        m_AttackInterval_save = atkInterval;
        // Halves atkInterval and doubles animation speed for 8 s, e.g. 1.2 s becomes 0.6 s; the
        // end sets timeScale to 1, not to its value before the buff.
        speedup_IEnumerator = InvokeMethod(() => {   
            atkInterval = atkInterval / 2;
            skeletonAnimation.timeScale = skeletonAnimation.timeScale * 2f;            
        }, 8, 1, () => {
            atkInterval = m_AttackInterval_save;
            skeletonAnimation.timeScale = 1f;
            Destroy(speedup);
        });
    
        StartCoroutine(speedup_IEnumerator);
    }

    // ... hp_recovery
    public void HpRecovery() {
        // A new call stops the previous timer and removes its most recent text object before
        // starting again.
        if (hprecovery_IEnumerator != null) {
            hprecovery_resource = null;
            Destroy(hprecovery);
            StopCoroutine(hprecovery_IEnumerator);
        }
        hprecovery_resource = Resources.Load<GameObject>("effect/support/text_hp_recovery");
        // Every time_step_hp_recovery seconds, time_action_hp_recovery times, it spawns a text
        // carrying the amount and heals by hp_recovery, capped at hp: currentHp 90, hp 100 and
        // recovery 20 give 100. Each tick overwrites hprecovery, so only the latest text is
        // tracked.
        hprecovery_IEnumerator = InvokeMethod(() => {
            hprecovery = GameSpawner.Instance.Create(hprecovery_resource, new Vector3(0f, 0.5f, 0), transform);
            hprecovery.SendMessage("SetHpRecovery", gameController.hp_recovery, SendMessageOptions.DontRequireReceiver);
            if (currentHp + gameController.hp_recovery >= hp) {
                currentHp = hp;
            } else {
                currentHp = currentHp + gameController.hp_recovery;
            }            
            UpdateHealthBar();
        }, gameController.time_step_hp_recovery, gameController.time_action_hp_recovery);

        StartCoroutine(hprecovery_IEnumerator);
    }

    // ... mist
    public void Mist() {
        // Each call raises def by mist_defense percent of the current def, so overlapping mists
        // compound: def 10 at 20 gives 12, and a second gives 14. The first mist saves def, and
        // the last to end restores it.
        if (m_MistCount++ == 0)
            m_Def_save = def;        
        StartCoroutine(InvokeMethod(() => {
            def = def + Mathf.RoundToInt(def * (gameController.mist_defense / 100f));                
        }, gameController.mist_time_action, 1, () => {
            if (--m_MistCount == 0)
                def = m_Def_save;
        }));       
    }

    // ... power_off (Stun so much that you can't move the character)
    public void Stun (float time) {
        
    }   
}
