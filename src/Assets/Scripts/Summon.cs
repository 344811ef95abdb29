/*
 * Drives one allied summoned unit as a per-frame state machine that finds the nearest enemy, paths
 * toward it, attacks when it is in range, and dies when its health runs out. Update runs one step
 * for the current state, and Spine animation callbacks move the unit on: attack animations fire
 * damage at their "event" key and return to wait when they complete. Stats come from the data
 * tables at the level stored in the shared summon prefs, and per-id switches on the GameObject
 * name pick the attack mix and hit effects. Timed buffs run as coroutines that save stats, change
 * them, and restore them when the time is up.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Spine;
using IAP;

public class Summon : MonoBehaviour,IHealth,IDeath,IEffect {
	
	/// <summary>
	/// Chosen by Start (none while a "born" animation plays, else search), then changed by Update
	/// steps, animation callbacks, OnDeath and DieEventHandler.
	/// </summary>
	public SummonState currentState;
	public DataSummon m_DataSummon;
	public GameController scrGameController;

	/// <summary>
	/// Enemy being chased or attacked; null sends the Wait, Run, Reach and Attack steps back to
	/// search.
	/// </summary>
	public Transform m_Target;
	public Spine.Unity.SkeletonAnimation m_Animation;
	public tk2dClippedSprite m_ClipHealth;
	public GameObject bullet;
	public GameObject effect;

	/// <summary>
	/// Base stats filled by SetData from the data row for this unit's level; m_Hp is the maximum
	/// that currentHp is measured against.
	/// </summary>
	private int m_Hp;
	private int m_AtkMin;
	private int m_AtkMax;
	private int m_Def;
	private float m_atkRange;
	private float m_reachRange;
	private float m_MoveSpeed;
	private float m_AttackInterval;
	/// <summary>
	/// Built in Start by clearing the Default, obstacle, soldier and both bullet layer bits, so
	/// range checks in Run and Attack skip those layers.
	/// </summary>
	private LayerMask ignoreLayerMask;
	private LayerMask layerMaskConflict;

	private bool faceMoving;
	/// <summary>
	/// Float so partial damage and healing stay exact; it is reset to m_Hp on every enable.
	/// </summary>
	private float currentHp;
	/// <summary>
	/// Seconds spent in the wait state, compared with m_AttackInterval to space out attacks.
	/// </summary>
	private float timeUpdate;
	/// <summary>
	/// Set once by Die or Clear; after that Update does nothing, and only the die animation's
	/// completion (which destroys the object) remains.
	/// </summary>
	private bool isDie;

	private Vector2 m_centerTarget;

	public enum SummonState{
		none,search,reach,wait,run,die,attack
	}

	public event EventHandler OnKilled;

    /// <summary>
    /// Linear search of the shared prefs list for the entry whose id equals the GameObject name;
    /// returns null when there is none.
    /// </summary>
    public SummonPrefs summonPrefs
    {
        get
        {
            foreach (SummonPrefs item in GameStatic.m_SummonPrefs)
            {
                if (item.id == gameObject.name)
                {
                    return item;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Reads this unit's level from the prefs and uses it as an index into the rows returned for
    /// the id, so a prefs entry must exist and its level must be a valid index. Speed and interval
    /// are stored as hundredths: move_speed 150 gives 1.5 and attack_interval 120 gives 1.2
    /// seconds.
    /// </summary>
    void SetData() {
		List<SummonItem> summonItems = DataConnector.GetSummonById(gameObject.name);

		SummonItem item = summonItems [this.summonPrefs.level];

		m_Hp = item.hp;
		m_AtkMin = item.attack_min;
		m_AtkMax = item.attack_max;
		m_Def = item.defense;
		m_atkRange = item.attack_area;
		m_reachRange = item.attack_search;
		m_MoveSpeed = item.move_speed / 100f;
		m_AttackInterval = item.attack_interval/100f;
		currentHp = m_Hp;
	}

	private PolyNavAgent _agent;
	/// <summary>
	/// Caches the PolyNavAgent the first time it is read; OnEnable reads it before Start runs,
	/// which is what fills _agent for Start.
	/// </summary>
	public PolyNavAgent agent
	{
		get{ if (!_agent) { _agent = GetComponent<PolyNavAgent>();}return _agent; }
	}

	/// <summary>
	/// Runs after OnEnable, so SetData has already set m_MoveSpeed and the agent getter has already
	/// cached _agent.
	/// </summary>
	void Start () {
		_agent.maxSpeed = m_MoveSpeed;
		m_Animation.skeletonDataAsset.GetSkeletonData (false);
		// A unit with a "born" animation stays in the none state until OnAnimationComplete sees
		// "born" end and switches it to search.
		if (CheckBornAnimationExists ()) {
			currentState = SummonState.none;
			m_Animation.state.SetAnimation (0, "born", false);
		} else {
			currentState = SummonState.search;
		}
		m_Animation.state.Event += new Spine.AnimationState.EventDelegate(OnAnimationEvent);
		m_Animation.state.Complete += new Spine.AnimationState.CompleteDelegate(OnAnimationComplete);

		ignoreLayerMask = ~( (1<<LayerMask.NameToLayer("Default")) | (1<<LayerMask.NameToLayer("Obstacle_Layer")) | (1<<LayerMask.NameToLayer("Soldier_Layer")) | (1<<LayerMask.NameToLayer("BulletMonster_Layer")) | (1<<LayerMask.NameToLayer("BulletSoldier_Layer")) );
		layerMaskConflict = ~( (1<<LayerMask.NameToLayer("Default")) | (1<<LayerMask.NameToLayer("Obstacle_Layer")) | (1<<LayerMask.NameToLayer("Monster_Layer")) | (1<<LayerMask.NameToLayer("BulletMonster_Layer")) | (1<<LayerMask.NameToLayer("BulletSoldier_Layer")) );

	}

    /// <summary>
    /// Reloads stats and restores full health each time the object is enabled, then hooks the
    /// navigation callbacks that OnDisable removes.
    /// </summary>
    private void OnEnable()
    {
        SetData();

        agent.OnDestinationReached += OnDestinationReached;
        agent.OnDestinationInvalid += OnDestinationInvalid;
    }

    void OnDisable () {
		agent.OnDestinationReached -= OnDestinationReached;
		agent.OnDestinationInvalid -= OnDestinationInvalid;
	}

	void OnDestroy () {
		agent.OnDestinationReached -= OnDestinationReached;
		agent.OnDestinationInvalid -= OnDestinationInvalid;

		// A new delegate built from the same target and method compares equal to the one added in
		// Start, so these lines do remove the handlers.
		m_Animation.state.Event -= new Spine.AnimationState.EventDelegate(OnAnimationEvent);
		m_Animation.state.Complete -= new Spine.AnimationState.CompleteDelegate(OnAnimationComplete);
	}

    /// <summary>
    /// The attack state does nothing here on purpose: it lasts until an attack animation completes
    /// and OnAnimationComplete sets wait.
    /// </summary>
    void Update()
    {
        if (isDie)
            return;
        switch (currentState)
        {
            case SummonState.none:
                break;
            case SummonState.search:
                Search();
                break;
            case SummonState.reach:
                Reach();
                break;
            case SummonState.wait:
                Wait();
                break;
            case SummonState.run:
                Run();
                break;
            case SummonState.die:
                Die();
                break;
            case SummonState.attack:
                break;
        }
        // Copies y into z so depth order follows each unit's vertical position on screen.
        transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.y);
    }

	/// <summary>
	/// Sets track 0 only when a different animation is playing, so calling it every frame does not
	/// restart a loop. Wait sets "wait" each frame before Attack runs, so the next attack is always
	/// a change and plays from the start.
	/// </summary>
	void SetAnimation (string strNameAnim,bool loop) {
		Spine.AnimationState state = m_Animation.state;
		if (state == null)
			return;
		var current = state.GetCurrent (0);
		if (current == null || current.Animation.Name != strNameAnim) {
			state.SetAnimation (0, strNameAnim, loop);
		}
	}

	void OnDestinationReached () {
	}

	void OnDestinationInvalid () {
	}
		
	/// <summary>
	/// Spine key events named "event" mark the hit frame of an attack. The state's string form is
	/// passed on as the animation name that EventAttack and OnAnimationComplete switch on.
	/// </summary>
	void OnAnimationEvent (Spine.AnimationState state, int trackIndex, Spine.Event e) {
		
		if (e.ToString () == "event") {
			if (m_Target != null) {
				EventAttack (state.ToString ());
			} else {
				m_Target = null;
				currentState = SummonState.search;
			}
		}
	}

	void OnAnimationEnd (Spine.AnimationState state, int trackIndex) {
		switch (state.ToString ()) {
		case "atk1":
			break;
		case "atk2":
			break;
		case "skill1":
			break;
		}
	}

	/// <summary>
	/// Every attack or skill animation sends the unit back to wait for the next interval. For ids
	/// 61003 and 61004, skill1 deals its damage here, when the animation ends; their key event only
	/// moves them onto the target.
	/// </summary>
	void OnAnimationComplete (Spine.AnimationState state, int trackIndex, int loopCount) {
		switch (state.ToString ()) {
		case "born":
			m_Animation.state.SetAnimation (0, "wait", true);
			currentState = SummonState.search;
			break;
		case "atk1":
			currentState = SummonState.wait;
			break;
		case "atk2":
			currentState = SummonState.wait;
			break;
		case "atk3":
			currentState = SummonState.wait;
			break;
		case "skill1":
			if (gameObject.name == "61003") {
				if (m_Target != null && m_Target.GetComponent<IHealth> () != null) {
					m_Target.GetComponent<IHealth> ().HitDamage (UnityEngine.Random.Range (m_AtkMin, m_AtkMax), (EffectType.blood_red));
				}
			} else if (gameObject.name == "61004") {
				if (m_Target != null && m_Target.GetComponent<IHealth> () != null) {
					m_Target.GetComponent<IHealth> ().HitDamage (UnityEngine.Random.Range (m_AtkMin, m_AtkMax), (EffectType.blood_red));
				}
			}
			currentState = SummonState.wait;
			break;
		case "die":
			// Ends the death sequence that Die began by starting the non-looping "die" animation.
			Destroy (this.gameObject);
			break;
		}
	}

	/// <summary>
	/// Called only with m_Target set, so each branch reads it directly. Damage is Random.Range on
	/// ints, which leaves out the upper bound: with 10 and 15 it rolls 10 to 14. Projectile ids
	/// spawn a bullet 0.15 up in local space and hand it the rolled damage and the target to fly
	/// to.
	/// </summary>
	void EventAttack (string state) {
		switch (gameObject.name) {
		case "61001":
			if (state == "skill1") {
				GameSpawner.Instance.Create (effect, m_Target.position,0.5f);
			}
			if (m_Target.GetComponent<IHealth> () != null) {
				m_Target.GetComponent<IHealth> ().HitDamage (UnityEngine.Random.Range (m_AtkMin, m_AtkMax), (EffectType.blood_white));
			}
			break;
		case "61002":
			if (state == "skill1") {
				GameSpawner.Instance.Create (effect, Vector3.zero, this.transform, 3f);
			} else {
				if (m_Target.GetComponent<IHealth> () != null) {
					m_Target.GetComponent<IHealth> ().HitDamage (UnityEngine.Random.Range (m_AtkMin, m_AtkMax), (EffectType.blood_white));
				}
			}
			break;
		case "61003":
			if (state == "atk1") {
				GameObject Clone = GameSpawner.Instance.Create (bullet, this.transform.TransformPoint (0, 0.15f, 0));
				Clone.GetComponent<Pilot> ().m_Atk = UnityEngine.Random.Range (m_AtkMin, m_AtkMax);
				Clone.GetComponent<Pilot>().end = m_Target;
			} else if (state == "atk2") {
				if (m_Target.GetComponent<IHealth> () != null) {
					m_Target.GetComponent<IHealth> ().HitDamage (UnityEngine.Random.Range (m_AtkMin, m_AtkMax), (EffectType.blood_red));
				}
			} else if (state == "skill1") {
				this.transform.position = m_Target.position;
			}
			break;
			
		case "61004":
			if (state == "atk1" || state == "atk2") {
				if (m_Target.GetComponent<IHealth> () != null) {
					m_Target.GetComponent<IHealth> ().HitDamage (UnityEngine.Random.Range (m_AtkMin, m_AtkMax), (EffectType.blood_white));
				}
			} else if (state == "skill1") {
				this.transform.position = m_Target.position;
				GameSpawner.Instance.Create (effect, new Vector3(0.15f, 0.2f, 0),this.transform,.2f);
			}
			break;
		case "61005":
			if (state == "atk3") {
				GameSpawner.Instance.Create (effect, Vector3.zero, this.m_Target, .3f);
			}
			if (m_Target.GetComponent<IHealth> () != null) {
				m_Target.GetComponent<IHealth> ().HitDamage (UnityEngine.Random.Range (m_AtkMin, m_AtkMax), (EffectType.blood_white));
			}
			break;
		case "62001":
			if (m_Target.GetComponent<IHealth> () != null) {
				m_Target.GetComponent<IHealth> ().HitDamage (UnityEngine.Random.Range (m_AtkMin, m_AtkMax), (EffectType.blood_white));
			}
			break;
		case "62002":
			if (state == "atk2") {
				GameObject Clone = GameSpawner.Instance.Create (bullet, this.transform.TransformPoint (0, 0.15f, 0));
				Clone.GetComponent<Arrow>().m_Atk = UnityEngine.Random.Range (m_AtkMin, m_AtkMax);
				Clone.GetComponent<Arrow> ().end = m_Target;
			} else if (state == "atk1") {
				if (m_Target.GetComponent<IHealth> () != null) {
					m_Target.GetComponent<IHealth> ().HitDamage (UnityEngine.Random.Range (m_AtkMin, m_AtkMax), (EffectType.blood_red));
				}
			} else if (state == "skill1") {
				GameSpawner.Instance.Create (effect, Vector3.zero, this.m_Target, 1f);
				if (m_Target.GetComponent<IHealth> () != null) {
					m_Target.GetComponent<IHealth> ().HitDamage (UnityEngine.Random.Range (m_AtkMin, m_AtkMax), (EffectType.blood_white));
				}
			}
			break;
		case "62003":
			if (state == "atk1") {
				if (m_Target.GetComponent<IHealth> () != null) {
					m_Target.GetComponent<IHealth> ().HitDamage (UnityEngine.Random.Range (m_AtkMin, m_AtkMax), (EffectType.blood_red));
				}
			} else if (state == "skill1") {
				Debug.Log("hoa gau");
			}
			break;
		case "62004":
			if (state == "atk2") {
				GameObject Clone = GameSpawner.Instance.Create (bullet, this.transform.TransformPoint (0.15f,.3f,0));
				Clone.GetComponent<Circle>().m_Atk = UnityEngine.Random.Range (m_AtkMin, m_AtkMax);
				Clone.GetComponent<Circle> ().end = m_Target;
			} else if (state == "atk1") {
				if (m_Target.GetComponent<IHealth> () != null) {
					m_Target.GetComponent<IHealth> ().HitDamage (UnityEngine.Random.Range (m_AtkMin, m_AtkMax), (EffectType.blood_red));
				}
			} else if (state == "skill1") {
			}
			break; 
		case "62005":
			if (state == "atk1" || state == "atk2") {
				if (m_Target.GetComponent<IHealth> () != null) {
					m_Target.GetComponent<IHealth> ().HitDamage (UnityEngine.Random.Range (m_AtkMin, m_AtkMax), (EffectType.blood_white));
				}
			} else if (state == "skill1") {
				// Spawns a helper at a random point within one unit of this unit; the helper's
				// name is this id with "_1" added, which the "62005_1" branches handle.
				scrGameController.SpawnClone (gameObject.name + "_1", (Vector3)((Vector2)transform.position + UnityEngine.Random.insideUnitCircle));
			}
			break;
		case "62005_1":
			if (m_Target.GetComponent<IHealth> () != null) {
				m_Target.GetComponent<IHealth> ().HitDamage (UnityEngine.Random.Range (m_AtkMin, m_AtkMax), (EffectType.blood_red));
			}
			break;
		}
	}

	/// <summary>
	/// Runs when some unit dies; only the death of the current target matters, and the wait state
	/// then sends this unit back to search.
	/// </summary>
	public void OnDeath (GameEventArgs eventArgs) {
		if (m_Target != null && m_Target.gameObject == eventArgs.GameObject) {
			m_Target = null;
			currentState = SummonState.wait;
		}
	}

	/// <summary>
	/// Clearing timeUpdate when the target is lost makes the next target wait a full interval. Once
	/// the time is up it picks an attack, and the attack state holds until that animation
	/// completes.
	/// </summary>
	void Wait () {
		if (m_Target == null) {
			timeUpdate = 0f;
			currentState = SummonState.search;
			agent.SetDestination (transform.position);
			return;
		}
		SetAnimation ("wait",true);
		timeUpdate += Time.deltaTime;
		if (timeUpdate >= m_AttackInterval) {
			timeUpdate = 0;
			Attack ();
			currentState = SummonState.attack;
		}
	}

	/// <summary>
	/// Looks for any collider in attack range on the layers ignoreLayerMask allows. With none, it
	/// keeps pathing to the target and hands over to Reach. With one, it stops, makes that collider
	/// the target and waits to attack, so the nearest body in range can replace the chased target.
	/// </summary>
	void Run () {
		if (m_Target == null) {
			currentState = SummonState.search;
			return;
		}
		SetAnimation ("run",true);
		Collider2D _collider = Physics2D.OverlapCircle(transform.TransformPoint (0, 0.15f, 0),m_atkRange,ignoreLayerMask);
		if (_collider == null) {
			
			currentState = SummonState.reach;
			agent.SetDestination (m_Target.position);
			
		} else {
			agent.SetDestination (transform.position);
			m_Target = _collider.gameObject.transform;
			currentState = SummonState.wait;
		}
		// FlipX is true when the target is to the left, so the skeleton faces its target.
		if (m_Target.position.x < transform.position.x) {
			faceMoving = true;
			m_Animation.skeleton.FlipX = faceMoving;
		} else {
			faceMoving = false;
			m_Animation.skeleton.FlipX = faceMoving;
		}
	}

	/// <summary>
	/// Reached only through the die state set by DieEventHandler; setting isDie makes this run
	/// once, so the death counter goes up once per unit.
	/// </summary>
	void Die () {
		GameStatic.m_CountHeroOfDie++;
		agent.Stop();
		SetAnimation ("die", false);
		isDie = true;
		m_Target = null;
		gameObject.GetComponent<Collider2D> ().enabled = false;
	}

	/// <summary>
	/// Checks the range again before choosing an animation. Most ids draw from weighted tables, for
	/// example {50,30,20} gives atk1 50%, atk2 30% and skill1 20%. The damage itself happens later,
	/// in EventAttack, when the chosen animation fires its key event.
	/// </summary>
	void Attack () {
		if (m_Target == null) {
			currentState = SummonState.wait;
			return;
		}
		Collider2D _collider = Physics2D.OverlapCircle(transform.TransformPoint (0, 0.15f, 0),m_atkRange,ignoreLayerMask);
		if (_collider != null) {
			switch (gameObject.name) {
			case "61001":
				switch(RandomProbability(new int[] {50,30,20})) {
				case 0:
					SetAnimation ("atk1",false);
					break;
				case 1:
					SetAnimation ("atk2",false);
					break;
				case 2:
					SetAnimation ("skill1",false);
					break;
				}
				break;
			case "61002":
				switch(RandomProbability(new int[] {40,30,30})) {
				case 0:
					SetAnimation("atk1",false);
					break;
				case 1:
					SetAnimation("atk2",false);
					break;
				case 2:
					SetAnimation("skill1",false);
					break;
				}
				break;
			case "61003":
				switch(RandomProbability(new int[] {80,20})) {
				case 0:
					// Targets farther than half the attack range along x get atk1, which
					// EventAttack turns into a projectile; nearer targets get the melee atk2.
					if (GetDistanceX(transform.position, m_Target.position) > (m_atkRange / 2))
						SetAnimation("atk1",false);
					else
						SetAnimation("atk2",false);
					break;
				case 1:
					SetAnimation("skill1",false);
					break;
				}
				break;
			case "61004":
				switch(RandomProbability(new int[] {40,30,30})) {
				case 0:
					SetAnimation("atk1",false);
					break;
				case 1:
					SetAnimation("atk2",false);
					break;
				case 2:
					SetAnimation("skill1",false);
					break;
				}

				break;
			case "61005":
				switch(RandomProbability(new int[] {25,25,25,25})) {
				case 0:
					SetAnimation("atk1",false);
					break;
				case 1:
					SetAnimation("atk2",false);
					break;
				case 2:
					SetAnimation("atk3",false);
					break;
				case 3:
					SetAnimation("skill1",false);
					break;
				}
				break;
			case "62001":
				switch(RandomProbability(new int[] {60,40})) {
				case 0:
					SetAnimation("atk1",false);
					break;
				case 1:
					SetAnimation("skill1",false);
					break;
				}
				break;
			case "62002":
				switch(RandomProbability(new int[] {70,30})) {
				case 0:
					if (GetDistanceX(transform.position, m_Target.position) > (m_atkRange / 2))
						SetAnimation("atk2",false);
					else
						SetAnimation("atk1",false);
					break;
				case 1:
					SetAnimation("skill1",false);
					break;
				}
				break;
			case "62003":
				// m_Hp/2 is integer division: with m_Hp 301 the threshold is 150, so atk1 is used
				// while currentHp is above 150 and skill1 from then on.
				if (currentHp > m_Hp/2) {
					SetAnimation("atk1",false);
				} else {
					SetAnimation("skill1",false);
				}
				break;
			case "62004":
				switch(RandomProbability(new int[] {80,20})) {
				case 0:
					if (GetDistanceX(transform.position, m_Target.position) > (m_atkRange / 2)) {
						SetAnimation("atk2",false);
					} else {
						SetAnimation("atk1",false);
					}
					break;
				case 1:
					SetAnimation("skill1",false);
					break;
				}
				break;
			case "62005":
				switch(RandomProbability(new int[] {40,40,20})) {
				case 0:
					SetAnimation("atk1",false);
					break;
				case 1:
					SetAnimation("atk2",false);
					break;
				case 2:
					SetAnimation("skill1",false);
					break;
				}
				break;
			case "62005_1":
				switch(RandomProbability(new int[] {50,50})) {
				case 0:
					SetAnimation("atk1",false);
					break;
				case 1:
					SetAnimation("atk2",false);
					break;
				}
				break;
			}

			if (m_Target.position.x < transform.position.x) {
				faceMoving = true;
				m_Animation.skeleton.FlipX = faceMoving;
			} else {
				faceMoving = false;
				m_Animation.skeleton.FlipX = faceMoving;
			}
		} else {
			// Nothing in range: the target is dropped so Search can pick again.
			m_Target = null;
			currentState = SummonState.search;
		}
	}

	/// <summary>
	/// Asks the controller for the nearest GameObject in listCampB; this unit itself is listed in
	/// listCampA, which DieEventHandler removes it from. With no enemy it stops in place and waits,
	/// and Wait sends it straight back to search.
	/// </summary>
	void Search () {
		if (m_Target == null) {
			GameObject desired_go = scrGameController.GetEnemyNearest (gameObject, scrGameController.listCampB);
			if (desired_go != null) {
				m_Target = desired_go.transform;
				m_centerTarget = CalculateMidVector (transform.position, m_Target.position);
				currentState = SummonState.run;
			} else {
				m_Target = null;
				agent.SetDestination (transform.position);
				currentState = SummonState.wait;
			}
		}
	}

	/// <summary>
	/// The circle here has no layer mask, so it also finds this unit's own collider; only another
	/// collider makes the unit sidestep, otherwise it goes back to Run.
	/// </summary>
	void Reach () {
		if (m_Target == null) {
			currentState = SummonState.search;
			return;
		}
		Collider2D _collider = Physics2D.OverlapCircle(transform.TransformPoint (0, 0.15f, 0),m_reachRange);
		if (_collider == null) {
			currentState = SummonState.run;
		} else if (_collider.gameObject != gameObject) {
			Look (transform, _collider.gameObject.transform);
		} else {
			currentState = SummonState.run;
		}
	}

	/// <summary>
	/// While no obstacle is within reach range, the unit moves with y set to 1 and a random x
	/// between -1 and 1, upward when it is right of the other body and in the reversed direction
	/// otherwise, scaled by speed and frame time. An obstacle nearby ends the sidestep and returns
	/// to run.
	/// </summary>
	void Look (Transform a, Transform b) {
		
		Collider2D _collider = Physics2D.OverlapCircle(transform.TransformPoint (0, 0.15f, 0),m_reachRange,(1<<LayerMask.NameToLayer("Obstacle_Layer")));
		if (a.position.x > b.position.x) {
			if (_collider == null) {
				transform.Translate (new Vector2 (UnityEngine.Random.Range(-1f,1f),1) * m_MoveSpeed * Time.deltaTime);
			} else {
				currentState = SummonState.run;
			}
		}else if(_collider == null){
			transform.Translate (-new Vector2 (UnityEngine.Random.Range(-1f,1f),1) * m_MoveSpeed * Time.deltaTime);
		}else{
			
			currentState = SummonState.run;
		}
	}

	/// <summary>
	/// Defense is taken off only when damage is larger than it: with defense 10, a hit of 25
	/// removes 15 and a hit of 8 removes 8. The int Random.Range picks a popup type from 0 to 11.
	/// </summary>
	public void HitDamage (float damage) {
		if (damage > m_Def)
			currentHp -= (damage - m_Def);
		else
			currentHp -= damage;
		if (currentHp > 0) {
			UpdateHealthBar ();
		} else {
			DieEventHandler ();
		}
		CreateHitType (damage, UnityEngine.Random.Range (0, 12));
	}

	public void HitDamage (float damage,Action<bool> callback) {
	}

	/// <summary>
	/// Plays the blood effect first, then applies the damage through the single-argument overload.
	/// </summary>
	public void HitDamage (float damage,EffectType effect_type) {
		CreateEffect (effect_type);
		HitDamage (damage);
	}

	/// <summary>
	/// The clip rect's x is the health fraction minus 1: with m_Hp 200 and 50 left, x is -0.75. A
	/// hidden bar is shown and scheduled to hide 0.5 seconds later; a hit while it is visible does
	/// not move that time.
	/// </summary>
	void UpdateHealthBar () {
		if (currentHp < m_Hp) {
			m_ClipHealth.ClipRect = new Rect ((-1f + (currentHp / m_Hp)), 0f, 1f, 1f);
		} else {
			m_ClipHealth.ClipRect = new Rect (0f, 0f, 1f, 1f);
		}
		if (!m_ClipHealth.transform.parent.gameObject.activeSelf) {
			m_ClipHealth.transform.parent.gameObject.SetActive (true);
			CancelInvoke ("DisableHealthBar");
			Invoke ("DisableHealthBar", .5f);
		}
	}
	void DisableHealthBar () {
		m_ClipHealth.transform.parent.gameObject.SetActive (false);
	}

	void CreateEffect (EffectType effect_type)
	{
		switch (effect_type) {
		case EffectType.blood_red:
			GameSpawner.Instance.Create (Resources.Load<GameObject> ("effect/general/blood_red"), new Vector3 (0, .15f, 0), this.transform);
			break;
		case (EffectType.blood_white):
			GameSpawner.Instance.Create (Resources.Load<GameObject> ("effect/general/blood_white"), new Vector3 (0, .15f, 0), this.transform);
			break;
		}
	}

	/// <summary>
	/// The crit threshold uses integer division: with attack 10 and 15 it is 12, so damage of 12 or
	/// more always shows crit. Type 1 leaves none, so that roll shows no popup.
	/// </summary>
	void CreateHitType (float damage, int type)
	{
		HitType hitType = HitType.none;
		if (damage >= (m_AtkMin + m_AtkMax) / 2) {
			hitType = HitType.crit;
		} else {
			switch (type) {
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
				hitType = HitType.miss;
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
		switch (hitType) {
		case HitType.none:
			break;
		case HitType.bzzt:
			GameSpawner.Instance.Create (Resources.Load<GameObject> ("effect/general/bzzt"), new Vector3 (0, .3f, 0), this.transform);
			break;
		case HitType.crit:
			GameSpawner.Instance.Create (Resources.Load<GameObject> ("effect/general/crit"), new Vector3 (0, .3f, 0), this.transform);
			break;
		case HitType.kapow:
			GameSpawner.Instance.Create (Resources.Load<GameObject> ("effect/general/kapow"), new Vector3 (0, .3f, 0), this.transform);
			break;
		case HitType.kboom:
			GameSpawner.Instance.Create (Resources.Load<GameObject> ("effect/general/kboom"), new Vector3 (0, .3f, 0), this.transform);
			break;
		case HitType.miss:
			GameSpawner.Instance.Create (Resources.Load<GameObject> ("effect/general/miss"), new Vector3 (0, .3f, 0), this.transform);
			break;
		case HitType.oof:
			GameSpawner.Instance.Create (Resources.Load<GameObject> ("effect/general/oof"), new Vector3 (0, .3f, 0), this.transform);
			break;
		case HitType.pow:
			GameSpawner.Instance.Create (Resources.Load<GameObject> ("effect/general/pow"), new Vector3 (0, .3f, 0), this.transform);
			break;
		case HitType.puff:
			GameSpawner.Instance.Create (Resources.Load<GameObject> ("effect/general/puff"), new Vector3 (0, .3f, 0), this.transform);
			break;
		case HitType.shunt:
			GameSpawner.Instance.Create (Resources.Load<GameObject> ("effect/general/shunt"), new Vector3 (0, .3f, 0), this.transform);
			break;
		case HitType.sok:
			GameSpawner.Instance.Create (Resources.Load<GameObject> ("effect/general/sok"), new Vector3 (0, .3f, 0), this.transform);
			break;
		case HitType.whaam:
			GameSpawner.Instance.Create (Resources.Load<GameObject> ("effect/general/whaam"), new Vector3 (0, .3f, 0), this.transform);
			break;
		case HitType.zap:
			GameSpawner.Instance.Create (Resources.Load<GameObject> ("effect/general/zap"), new Vector3 (0, .3f, 0), this.transform);
			break;
		}
	}
		
	/// <summary>
	/// Sets the die state so the next Update runs Die, empties the health bar, removes the unit
	/// from its camp list and raises OnKilled.
	/// </summary>
	public void DieEventHandler () {
		currentState = SummonState.die;
		m_ClipHealth.ClipRect = new Rect (-1f, 0f, 1f, 1f);
		scrGameController.listCampA.Remove (gameObject);
		foreach (GameObject item in scrGameController.listCampB) {
			IDeath component = item.GetComponent<IDeath> ();
			if (component != null) {
			}
		}
		if (OnKilled != null) {
			OnKilled (this, new EventArgs ());
		}
	}

	/// <summary>
	/// Stops the unit the way Die does but without the death counter; the die animation still
	/// finishes with Destroy through OnAnimationComplete.
	/// </summary>
	public void Clear () {
		agent.Stop();
		SetAnimation ("die", false);
		isDie = true;
		m_Target = null;
		gameObject.GetComponent<Collider2D> ().enabled = false;
	}

	Vector2 CalculateMidVector (Vector2 first, Vector2 second)
	{
		return Vector2.Lerp (first, second, .5f);
	}

	float GetDistanceX (Vector3 current, Vector3 target)
	{
		return Math.Abs (current.x - target.x);
	}

	/// <summary>
	/// Picks an index with chance equal to its weight over the total. For {50,30,20} and a point of
	/// 65, 65 is not below 50, so it becomes 15, which is below 30, giving index 1. The last index
	/// covers a point that lands on the total.
	/// </summary>
	int RandomProbability(int[] probs) {
		int total = 0;
		foreach(int elem in probs) {
			total += elem;
		}
		float point = UnityEngine.Random.value * total;
		for(int i = 0; i < probs.Length;i++)
		{
			if (point < probs[i])
				return i;
			else
				point -= probs[i];
		}
		return probs.Length - 1;
	}

	/// <summary>
	/// Lets Start skip the none state for skeletons that have no "born" animation.
	/// </summary>
	bool CheckBornAnimationExists() {
		Spine.SkeletonData data = m_Animation.skeletonDataAsset.GetSkeletonData (false);
		foreach (var anim in data.Animations) {
			if (anim.Name == "born") {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Yellow shows the attack range and red the reach range, both around the same point 0.15 up
	/// that the overlap checks use.
	/// </summary>
	void OnDrawGizmos () {
		DebugExtension.DrawCircle(transform.TransformPoint (0, 0.15f, 0),new Vector3(0,0,1),Color.yellow,m_atkRange);
		DebugExtension.DrawCircle(transform.TransformPoint (0, 0.15f, 0),new Vector3(0,0,1),Color.red,m_reachRange);
	}

	/// <summary>
	/// Calls the action, then waits the interval, invokeCount times; with a count of 0 nothing is
	/// called.
	/// </summary>
	public IEnumerator InvokeMethod(Action method, float interval, int invokeCount) {
		for(int i = 0; i < invokeCount; i++) {
			method();
			yield return new WaitForSeconds(interval);
		}
	}

	/// <summary>
	/// Same loop, then calls complete after the last wait: with a count of 1 and interval 8, the
	/// action runs at once and complete runs 8 seconds later.
	/// </summary>
	public IEnumerator InvokeMethod(Action method, float interval, int invokeCount, Action complete) {
		for(int i = 0; i < invokeCount; i++) {
			method();
			yield return new WaitForSeconds(interval);
		}
		complete ();
	}

	public void Thunder () {

	}

	public void Poison () {
		
	}

	public void Freeze () {
		
	}

	IEnumerator wrathup_IEnumerator;
	GameObject wrathup_resource;GameObject wrathup;int m_AtkMin_save;int m_AtkMax_save;
	/// <summary>
	/// A second call first puts back the saved attack, removes the effect and stops the running
	/// coroutine, so the boost does not stack. The save is then taken from the restored values: 10
	/// and 15 become 16 and 24 for 8 seconds.
	/// </summary>
	public void Wrathup () {
		if (wrathup_IEnumerator != null) {
			wrathup_resource = null;
			m_AtkMin = m_AtkMin_save;
			m_AtkMax = m_AtkMax_save;
			Destroy(wrathup);
			StopCoroutine (wrathup_IEnumerator);
		}
		wrathup_resource = Resources.Load<GameObject> ("effect/prop/wrathup");
		wrathup = GameSpawner.Instance.Create (wrathup_resource, Vector3.zero, transform);
		m_AtkMin_save = m_AtkMin;
		m_AtkMax_save = m_AtkMax;
		wrathup_IEnumerator = InvokeMethod (() => {
			m_AtkMin = Mathf.RoundToInt(m_AtkMin * 1.6f);
			m_AtkMax = Mathf.RoundToInt(m_AtkMax * 1.6f);
		}, 8, 1, () => {
			m_AtkMin = m_AtkMin_save;
			m_AtkMax = m_AtkMax_save;
			Destroy(wrathup);
		});
		StartCoroutine (wrathup_IEnumerator);
	}

	IEnumerator speedup_IEnumerator;
	GameObject speedup_resource;GameObject speedup;float m_AttackInterval_save;
	/// <summary>
	/// Halves the attack interval and doubles the animation speed for 8 seconds. A repeat call
	/// first puts back the saved interval and speed 1, so the effect does not stack.
	/// </summary>
	public void Speedup () {
		if (speedup_IEnumerator != null) {
			speedup_resource = null;
			m_Animation.timeScale = 1f;
			m_AttackInterval = m_AttackInterval_save;
			Destroy(speedup);
			StopCoroutine (speedup_IEnumerator);
		}
		speedup_resource = Resources.Load<GameObject> ("effect/prop/speedup");
		speedup = GameSpawner.Instance.Create (speedup_resource, Vector3.zero, transform);
		m_AttackInterval_save = m_AttackInterval;
		speedup_IEnumerator = InvokeMethod (() => {
			m_AttackInterval = m_AttackInterval / 2f;
			m_Animation.timeScale = m_Animation.timeScale * 2f;
		}, 8, 1, () => {
			m_AttackInterval = m_AttackInterval_save;
			m_Animation.timeScale = 1f;
			Destroy(speedup);
		});
		StartCoroutine (speedup_IEnumerator);
	}

	IEnumerator hprecovery_IEnumerator;
	GameObject hprecovery_resource;GameObject hprecovery;
	/// <summary>
	/// Heals hp_recovery every time_step_hp_recovery seconds, time_action_hp_recovery times, capped
	/// at m_Hp, and shows a text effect for each heal. Calling again stops the earlier run before
	/// starting a new one.
	/// </summary>
	public void HpRecovery () {
		
		if (hprecovery_IEnumerator != null) {
			hprecovery_resource = null;
			Destroy(hprecovery);
			StopCoroutine (hprecovery_IEnumerator);
		}
		hprecovery_resource = Resources.Load<GameObject> ("effect/support/text_hp_recovery");
		hprecovery_IEnumerator = InvokeMethod (() => {
			hprecovery = GameSpawner.Instance.Create (hprecovery_resource, new Vector3 (0f, 0.5f, 0), transform);
			hprecovery.SendMessage ("SetHpRecovery", scrGameController.hp_recovery,SendMessageOptions.DontRequireReceiver);
			if (currentHp + scrGameController.hp_recovery >= m_Hp) {
				currentHp = m_Hp;
			} else {
				currentHp += scrGameController.hp_recovery;
			}
			UpdateHealthBar();
		}, scrGameController.time_step_hp_recovery, scrGameController.time_action_hp_recovery);
		StartCoroutine (hprecovery_IEnumerator);
	}

	/// <summary>
	/// m_MistCount counts the Mist effects running at the same time; m_Def_save holds the defense
	/// from before the first of them.
	/// </summary>
	int m_Def_save;
	int m_MistCount;
	/// <summary>
	/// Each call raises the current defense by mist_defense percent, so overlapping calls compound:
	/// defense 20 with 50 becomes 30, then 45. Defense goes back to the saved value only when the
	/// count returns to zero as the last effect ends.
	/// </summary>
	public void Mist () {
		
		if (m_MistCount++ == 0)
			m_Def_save = m_Def;
		StartCoroutine (InvokeMethod (() => {
			m_Def = m_Def + Mathf.RoundToInt(m_Def * (scrGameController.mist_defense / 100f));
		}, scrGameController.mist_time_action, 1, () => {
			if (--m_MistCount == 0)
				m_Def = m_Def_save;
		}));
	}

	public void Stun (float time) {
	}
}
