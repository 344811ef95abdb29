/*
 * Drives one enemy unit: it loads scaled stats from the monster table, hunts targets, walks toward
 * them on a navigation agent, attacks with Spine animations and takes damage until it dies. Stats
 * are reloaded in OnEnable, which Unity runs after Awake and before Start, so Start can already
 * read moveSpeed and atkRange. A coroutine picks a target every quarter second while Update runs
 * the state machine each frame. Damage is applied from animation events, not from Update, so an
 * attack lands only at the event frame of the clip that Attack chose. Status effects run as timed
 * coroutines that change the animation speed and agent speed, then put them back.
 */
using UnityEngine;
using PathologicalGames;
using System.Collections;
using PolyNav;
using Spine.Unity;
using Spine;
using System.Collections.Generic;
using System;
using UnityEngine.SceneManagement;

/// <summary>
/// Also implements the effect and death contracts, so other code can hit it, apply status effects
/// and listen to OnKilled.
/// </summary>
public class EnemyEntity : MonoBehaviour, IHealth, IEffect, IDeath {

	// STATE
	public enum State
	{
		Searching,
		Idle,
		Chasing,
		Attacking
	}
	/// <summary>
	/// Starts as Searching, the enum's first value, and holds position until FindTarget finds a
	/// target and switches to Chasing.
	/// </summary>
	State currentState;

	// COMPONENT
	[Header("___Components___")]
	public tk2dClippedSprite clipHealth;
	MonsterItem monsterDatabase;
	public SkeletonAnimation skeletonAnimation;
	PolyNavAgent navAgent;
	public GameController gameController;
	/// <summary>
	/// Declared but not read or written anywhere in this class.
	/// </summary>
	SoldierEntity enemy;
	public IHealth healthTarget;

	/// <summary>
	/// Fetched lazily on the first damage event rather than in Awake.
	/// </summary>
	IAttack attack;
	/// <summary>
	/// The current target's death notifier; its OnKilled is subscribed while the target is locked
	/// on.
	/// </summary>
	IDeath death;

	
	// OTHER COMPONENT
	[Header("___Others___")]
	public Transform center;
	public GameObject healthBar;
	public GameObject target;
	/// <summary>
	/// Holds the complement of five named layers, so an overlap test with it matches colliders on
	/// every other layer.
	/// </summary>
	LayerMask ignoreLayerMask;
	
	Transform myTransform;

	SpawnPool spawnPool;

	// BASE VARIABLE
	[Header("___Properties___")]
	public string id;
	bool isGameWinLose;
	/// <summary>
	/// True once something is inside atkRange; while set, FindTarget stops replacing the target.
	/// </summary>
	bool hasTarget;
	bool dead;
	
	/// <summary>
	/// Seconds gathered since the last attack, compared with atkInterval.
	/// </summary>
	float timeUpdate;
	float currentHp;
	float ratio;                    // tỷ lệ tăng / giảm chỉ số quái optional / normal / hard
	
	public int hp;
	public int atkMin;
	public int atkMax;
	public int def;
	public float atkRange;
	public float atkSearch;
	public float moveSpeed;
	public float atkInterval;
	public int awardGold;

	public event EventHandler OnKilled;

	/// <summary>
	/// Sets ratio from the stage mode, loads this id's row and scales hp, attack and defense, while
	/// range, search, speed, interval and reward stay unscaled. Mode 2 turns hp 100 into 150 and
	/// attack 20 into 30. Any other mode value leaves ratio as it was, which is 0 on the first
	/// call. An id missing from the dictionary throws KeyNotFoundException.
	/// </summary>
	void MappingData() 
	{
		if (GameStatic.m_StageModeSelected == 1) {
			ratio = 1.0f;
		}
		else if(GameStatic.m_StageModeSelected == 2) {
			ratio = 1.5f;
		}
		else if(GameStatic.m_StageModeSelected == 3) {
			ratio = 2f;
		}

		monsterDatabase = DataMonster.monsterDictionary[id];

		hp = Mathf.RoundToInt(monsterDatabase.hp * ratio);
		atkMin = Mathf.RoundToInt(monsterDatabase.attack_min * ratio);
		atkMax = Mathf.RoundToInt(monsterDatabase.attack_max * ratio);
		def = Mathf.RoundToInt(monsterDatabase.defense * ratio);
		atkRange = monsterDatabase.attack_area;
		atkSearch = monsterDatabase.attack_search;
		moveSpeed = monsterDatabase.move_speed;
		atkInterval = monsterDatabase.attack_interval;
		awardGold = monsterDatabase.kill_reward;

		// Resets the current health on every enable, so a re-enabled object starts at full hp.
		currentHp = hp;
	}

	void Awake() 
	{
		myTransform = transform;
		navAgent = GetComponent<PolyNavAgent>();
	}

	void Start()
	{
		// Reads moveSpeed, which OnEnable has already filled, and stops at a quarter of the attack
		// range from its destination.
		navAgent.maxSpeed = moveSpeed;
		navAgent.avoidRadius = 0.2f;
		navAgent.lookAheadDistance = 0.5f;
		navAgent.stoppingDistance = atkRange/4;

		ignoreLayerMask = ~(1 << LayerMask.NameToLayer("Default") | 
							1 << LayerMask.NameToLayer("Obstacle_Layer") |
							1 << LayerMask.NameToLayer("Monster_Layer") |
							1 << LayerMask.NameToLayer("BulletMonster_Layer") |
							1 << LayerMask.NameToLayer("BulletSoldier_Layer")
        );
		
		// EVENT
		skeletonAnimation.state.Event += OnAnimationEvent;
		// Handlers added here are removed in OnDestroy, not in OnDisable, so they stay attached
		// while the object is disabled.
		skeletonAnimation.state.Complete += OnAnimationComplete;
		StartCoroutine(FindTarget());

		// Pool used by the hit pop-ups and blood effects.
		spawnPool = PoolManager.Pools["PoolManager"];
	}

	void OnEnable() 
	{
		MappingData();

		// EVENT
		GameEventManager.StartListening("OnGameWinLose", OnGameWinLose);
		// Each OnEnable subscription is undone in OnDisable, so enabling the object again does not
		// add the handlers twice.
		navAgent.OnDestinationInvalid += OnDestinationInvalid;
		navAgent.OnDestinationReached += OnDestinationReached;
	}

	void OnDisable() 
	{
		// EVENT
		GameEventManager.StopListening("OnGameWinLose", OnGameWinLose);
		navAgent.OnDestinationInvalid -= OnDestinationInvalid;
		navAgent.OnDestinationReached -= OnDestinationReached;
	}
	public void OnDestroy()
	{
		// EVENT
		skeletonAnimation.state.Event -= OnAnimationEvent;
		skeletonAnimation.state.Complete -= OnAnimationComplete;
		// Detaches from the last target's death event so a dead target cannot call back into a
		// destroyed enemy.
		if (death != null)
			death.OnKilled -= OnTargetDeath;
	}

	void OnGameWinLose(GameEventArgs arg0)
	{
		// Stops Update, the FindTarget loop and damage handling for good.
		isGameWinLose = true;
	}
	
	void OnDestinationInvalid()
	{
	}
    
	void OnDestinationReached()
	{
	}
	

	/// <summary>
	/// Runs the per-frame state machine. Idle and Searching hold position, Chasing runs toward the
	/// target until something enters atkRange, and Attacking counts time between swings. It returns
	/// early once dead or after win or lose.
	/// </summary>
	void Update() 
	{
		if (dead || isGameWinLose)
			return;

		if (target != null) 
		{
			if (currentState == State.Idle) 
			{
				SetAnimation("wait", true);
				navAgent.SetDestination(myTransform.position);
			}
			else if (currentState == State.Searching) 
			{
				SetAnimation("wait", true);
				navAgent.SetDestination(myTransform.position);
			}
			else if (currentState == State.Chasing) 
			{
				SetAnimation("run", true);
				// Sets a new destination every frame, so the path follows a moving target.
				navAgent.SetDestination(target.transform.position);
				
				if (!hasTarget) 
				{
					// Any collider on a layer outside the masked ones within atkRange of center
					// counts, not only the chased target.
					Collider2D hit = Physics2D.OverlapCircle(center.position, atkRange, ignoreLayerMask);

					if (hit != null)
					{
						hasTarget = true;
						SetAnimation("wait", true);

						// Turning off avoidance while attacking lets the unit stand still beside
						// others; OnTargetDeath and the out-of-range branch set it back to 0.2.
						navAgent.avoidRadius = 0f;
						navAgent.SetDestination(myTransform.position);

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
				// Compares distance on the x axis only. Clearing hasTarget lets FindTarget pick
				// again on its next tick, and the state stays Attacking until that sets Chasing.
				if (GetDistanceX(myTransform.position, target.transform.position) > atkSearch)
				{
					hasTarget = false;
					navAgent.avoidRadius = 0.2f;
				}

				timeUpdate += Time.deltaTime;
				// With atkInterval 1.5, Attack fires on the first frame where the sum passes 1.5,
				// and the sum restarts at 0, so the leftover fraction is dropped.
				if (timeUpdate > atkInterval)
				{
					timeUpdate = 0;
					Attack();	
				}
			}

			// Flips the skeleton so it faces the target horizontally.
			if(target.transform.position.x < myTransform.position.x)
			{
				skeletonAnimation.skeleton.FlipX = true;
			}
			else
			{
				skeletonAnimation.skeleton.FlipX = false;
			}
			
			// Copies y into z, so units lower on screen get a smaller z and their depth order
			// follows vertical position.
			transform.position = new Vector3(myTransform.position.x, myTransform.position.y, myTransform.position.y);
		}
		else
		{
			// Without a target the unit idles in place and is not locked on.
			hasTarget = false;
			SetAnimation("wait", true);
			navAgent.SetDestination(myTransform.position);
		}
	}

	/// <summary>
	/// Picks the attack clip for this id in one of three ways: always atk1 (12012 always skill1),
	/// split by distance, or weighted random through RandomProbability. Ids not listed play
	/// nothing. The damage itself comes later, from the clip's animation event.
	/// </summary>
	void Attack()
	{
		switch (id)
		{
			// CANNON
			case "11001":
				SetAnimation("atk1", false);
				break;
			case "11002":
				SetAnimation("atk1", false);
				break;
			case "11003":
				SetAnimation("atk1", false);
				break;
			case "11004":
				// Far from the target means atk1 and close means atk2. With atkRange 4 the split
				// is at 1, so an x distance of 1.5 plays atk1 and 0.8 plays atk2.
				if (GetDistanceX(myTransform.position, target.transform.position) > atkRange*0.25f)
				{
					SetAnimation("atk1", false);
				}
				else
				{
					SetAnimation("atk2", false);
				}
				break;
			case "11005":
				if (GetDistanceX(myTransform.position, target.transform.position) > atkRange*0.25f)
				{
					SetAnimation("atk1", false);
				}
				else
				{
					SetAnimation("atk2", false);
				}
				break;
			case "11006": // 80,20
				// Index 0 comes up with weight 80 of 100 and index 1 with weight 20.
				switch (RandomProbability(new int[] { 80, 20 }))
				{
					case 0:
						SetAnimation("atk1", false);
						break;
					case 1:
						SetAnimation("skill1", false);
						break; 
				}
				break;
			case "11007":
				SetAnimation("atk1", false);
				break;
			case "11008": // 50,50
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
			case "11009": // 80,20
				switch (RandomProbability(new int[] { 80, 20 }))
				{
					case 0:
						SetAnimation("atk1", false);
						break;
					case 1:
						SetAnimation("skill1", false);
						break; 
				}
				break;
			case "11010": // 50,50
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
			case "11011": // 50,50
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
			case "11012": // 50,50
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
			case "11013":
				SetAnimation("atk1", false);
				break;
			case "11014": // 80,20
				switch (RandomProbability(new int[] { 80, 20 }))
				{
					case 0:
						SetAnimation("atk1", false);
						break;
					case 1:
						SetAnimation("skill1", false);
						break; 
				}
				break;
			case "11015":
				SetAnimation("atk1", false);
				break;
			case "11016":
				SetAnimation("atk1", false);
				break;
			case "11017":
				SetAnimation("atk1", false);
				break;
			case "11018": // 50,50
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
			case "11019": // 80,20
				switch (RandomProbability(new int[] { 80, 20 }))
				{
					case 0:
						SetAnimation("atk1", false);
						break;
					case 1:
						SetAnimation("skill1", false);
						break; 
				}
				break;
			case "11020": // 50,50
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
			case "11021":
				SetAnimation("atk1", false);
				break;
			case "11022": // 50,50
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
			case "11023":
				SetAnimation("atk1", false);
				break;

			// MAGIC
			case "12001":
				SetAnimation("atk1", false);
				break;
			case "12002":
				SetAnimation("atk1", false);
				break;
			case "12003":
				SetAnimation("atk1", false);
				break;
			case "12004":
				if (GetDistanceX(myTransform.position, target.transform.position) > atkRange*0.25f)
				{
					SetAnimation("atk1", false);
				}
				else
				{
					SetAnimation("atk2", false);
				}
				break;
			case "12005":
				if (GetDistanceX(myTransform.position, target.transform.position) > atkRange*0.25f)
				{
					SetAnimation("atk1", false);
				}
				else
				{
					SetAnimation("atk2", false);
				}
				break;
			case "12006":
				SetAnimation("atk1", false);
				break;
			case "12007": // 80,20
				switch (RandomProbability(new int[] { 80, 20 }))
				{
					case 0:
						SetAnimation("atk1", false);
						break;
					case 1:
						SetAnimation("skill1", false);
						break; 
				}
				break;
			case "12008": //50,50 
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
			case "12009": // 50,50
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
			case "12010": // 50,50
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
			case "12011": // 80,20
				switch (RandomProbability(new int[] { 80, 20 }))
				{
					case 0:
						SetAnimation("atk1", false);
						break;
					case 1:
						SetAnimation("skill1", false);
						break; 
				}
				break;
			case "12012":
				SetAnimation("skill1", false);
				break;
			case "12013":
				SetAnimation("atk1", false);
				break;
			case "12014": // 50,50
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
			case "12015":
				SetAnimation("atk1", false);
				break;
			case "12016": // 50,50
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
			case "12017": // 50,50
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
			case "12018": // 50,50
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
			case "12019": // 50,50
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
			case "12020": // 50,50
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

			// MELEE
			case "13001":
				SetAnimation("atk1", false);
				break;
			case "13002":
				SetAnimation("atk1", false);
				break;
			case "13003":
				SetAnimation("atk1", false);
				break;
			case "13004": // 50,50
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
			case "13005": // 50,50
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
			case "13006": // 50,50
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
			case "13007": // 50,50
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
			case "13008":
				SetAnimation("atk1", false);
				break;
			case "13009":
				SetAnimation("atk1", false);
				break;
			case "13010": // 50,50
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
			case "13011":
				SetAnimation("atk1", false);
				break;
			case "13012": // 50,50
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
			case "13013": // 50,50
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
			case "13014":
				SetAnimation("atk1", false);
				break;
			case "13015": // 50,50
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
		}
	}
	void SetAnimation(string strNameAnim, bool loop) 
	{
		// Skips the call when the state's string form already equals the requested name, so the
		// per-frame calls from Update do not restart a looping clip.
		if (skeletonAnimation.state.ToString() != strNameAnim)
		{
			skeletonAnimation.state.SetAnimation(0, strNameAnim, loop);
		}
	}
	void OnAnimationEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
	{
		// Only events whose string form is "event" deal damage. The animation's string form is
		// passed on so the attack component can tell which move is landing.
		if (e.ToString() == "event")
		{
			if(attack == null)
			{
				attack = GetComponent<IAttack>();
			}
			attack.TakeDamage(state.ToString());
		}
	}
	/// <summary>
	/// Attack and skill clips return to the looping wait clip when they finish, and the die clip
	/// removes the object.
	/// </summary>
	void OnAnimationComplete(Spine.AnimationState state, int trackIndex, int loopCount)
	{
		switch (state.ToString())
		{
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
				// Unit 12012 removes itself after its skill. Destroy takes effect at the end of
				// the frame, so the SetAnimation below still runs.
				if (id == "12012") {
					Destroy(gameObject);
				}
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
	

	/// <summary>
	/// Searches for a target every 0.25 seconds until win or lose. It only searches while nothing
	/// is locked on, and sets Chasing whenever a target is found.
	/// </summary>
	IEnumerator FindTarget()
	{
		float refreshRate = 0.25f;
		while (!isGameWinLose)
		{
			if (!hasTarget)
			{
				// Removing the handler first keeps a later re-subscribe in Update from adding a
				// second copy to the same target's event.
				if (death != null)
					death.OnKilled -= OnTargetDeath;
				target = gameController.FindTarget(gameObject, gameController.listCampA);
				if (target != null)
				{
					currentState = State.Chasing;
				}
			}
			yield return new WaitForSeconds(refreshRate);
		}
	}
	/// <summary>
	/// Called by the target's OnKilled. It drops the target, restores avoidance and goes Idle until
	/// FindTarget finds the next one.
	/// </summary>
	void OnTargetDeath(object sender, EventArgs e)
	{
		navAgent.avoidRadius = 0.2f;
		
		target = null;
		hasTarget = false;
		currentState = State.Idle;
	}

	/// <summary>
	/// Kills the unit: it plays the sound, counts the kill, stops movement, hides the health bar,
	/// turns off the collider so it can't be hit again and leaves listCampB. It then pays gold,
	/// rolls a drop and raises OnKilled last. The object itself is destroyed when the die clip
	/// completes.
	/// </summary>
	public void Die()
	{
		AudioManager.instance.PlaySound2D("Enemy Death");
		GameStatic.m_CountEnemyKilled ++;
		dead = true;
		target = null;
		navAgent.Stop();
		SetAnimation("die", false);
		
		// An x of -1 shows no health, matching UpdateHealthBar's formula at 0 hp.
		clipHealth.ClipRect = new Rect(-1f, 0f, 1f, 1f);
		gameObject.GetComponent<Collider2D>().enabled = false;
		gameController.listCampB.Remove(gameObject);

		UIController.Instance.Gold += awardGold;
		GameSpawner.Instance.Create(GameResources.Instance.m_Resources["kill_reward"], Vector3.zero, transform);
		
		// drop diamond or gold
		int value = RandomProbability( new int[] { 3, 10, 94 });
		if (value == 0) 
		{
			GameObject diam = Instantiate(GameResources.Instance.m_Resources["diamond_reward"], myTransform.position, Quaternion.identity);
			// Integer Random.Range excludes the maximum, so diamonds are worth 1 to 3 and gold 8
			// to 19.
			diam.SendMessage("SetValue", UnityEngine.Random.Range(1, 4));
		}
		else if (value == 1)
		{
			GameObject gold = Instantiate(GameResources.Instance.m_Resources["gold_reward"], myTransform.position, Quaternion.identity);
			gold.SendMessage("SetValue", UnityEngine.Random.Range(8, 20));
		}
		
		if (OnKilled != null)
		{
			OnKilled(this, new EventArgs());
		}
	}
	/// <summary>
	/// Stops and hides the unit like Die but gives no reward, kill count, sound or OnKilled event,
	/// and leaves listCampB unchanged.
	/// </summary>
	public void Clear() {
		navAgent.Stop();
		SetAnimation("die", false);
		dead = true;
		target = null;
		gameObject.GetComponent<Collider2D>().enabled = false;
	}

	void DisableHealthBar()
	{
		healthBar.SetActive(false);
	}
	void EnableHealthBar()
	{
		healthBar.SetActive(true);
	}
	/// <summary>
	/// Maps the health fraction to the clip x offset: full health gives 0 and half gives -0.5. The
	/// bar is shown for 0.5 seconds only when its parent is inactive, so hits while it is visible
	/// do not extend the timer.
	/// </summary>
	void UpdateHealthBar()
	{
		clipHealth.ClipRect = new Rect(-1f + (currentHp/hp), 0f, 1f, 1f);
		if (!clipHealth.transform.parent.gameObject.activeSelf)
		{
			EnableHealthBar();
			CancelInvoke("DisableHealthBar");
			Invoke("DisableHealthBar", 0.5f);
		}
	}
	public void HitDamage(float damage) 
	{
		if (dead || isGameWinLose)
			return;
			
		// Damage above defense loses the defense amount and damage at or below it lands in full.
		// With def 10, damage 25 removes 15 and damage 8 removes 8.
		if (damage > def)
			currentHp -= (damage - def);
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
	/// <summary>
	/// Same as the single-argument overload, but calls the callback with true only when this hit
	/// kills; hits that do not kill never call it.
	/// </summary>
	public void HitDamage(float damage, System.Action<bool> callback) 
	{
		if (dead || isGameWinLose)
			return;
			
		if (damage > def)
			currentHp -= (damage - def);
		else
			currentHp -= damage;

		if (currentHp > 0) 
		{
			UpdateHealthBar();
		}
		else 
		{
			Die();
			callback(true);
		}
	}
	/// <summary>
	/// Rolls the pop-up and blood effect before applying damage. Both run even when the unit is
	/// dead, because the dead check is in the inner overload.
	/// </summary>
	public void HitDamage(float damage, EffectType effect_type) 
	{
		CreateHitType(damage);
		CreateEffect(effect_type);
		HitDamage(damage);
	}

	/// <summary>
	/// Half of all hits show a pop-up. Damage at or above the midpoint of this unit's own atkMin
	/// and atkMax shows crit; integer division makes atkMin 10 and atkMax 15 give 12. Other hits
	/// draw 0 to 11, and draws 1 and 4 show nothing.
	/// </summary>
	void CreateHitType(float damage)
	{
		if (UnityEngine.Random.value < 0.5f)
		{
			HitType hitType = HitType.none;
	
			if (damage >= (atkMin + atkMax)/2)
				hitType = HitType.crit;
			else 
			{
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
					Transform popup = spawnPool.Spawn(GameResources.Instance.m_Resources["bzzt"]);
					// Places the pop-up 0.3 units above the unit's origin in its local space.
					popup.position = transform.TransformPoint(0, 0.3f, 0);
					popup.GetComponent<HitTypeHandler>().PlayAnimation();
					break;
				case HitType.crit:
					popup = spawnPool.Spawn(GameResources.Instance.m_Resources["crit"]);
					popup.position = transform.TransformPoint(0, 0.3f, 0);
					popup.GetComponent<HitTypeHandler>().PlayAnimation();
					break;
				case HitType.kapow:
					popup = spawnPool.Spawn(GameResources.Instance.m_Resources["kapow"]);
					popup.position = transform.TransformPoint(0, 0.3f, 0);
					popup.GetComponent<HitTypeHandler>().PlayAnimation();
					break;
				case HitType.kboom:
					popup = spawnPool.Spawn(GameResources.Instance.m_Resources["kboom"]);
					popup.position = transform.TransformPoint(0, 0.3f, 0);
					popup.GetComponent<HitTypeHandler>().PlayAnimation();
					break;
				case HitType.miss:
					popup = spawnPool.Spawn(GameResources.Instance.m_Resources["miss"]);
					popup.position = transform.TransformPoint(0, 0.3f, 0);
					popup.GetComponent<HitTypeHandler>().PlayAnimation();
					break;
				case HitType.oof:
					popup = spawnPool.Spawn(GameResources.Instance.m_Resources["oof"]);
					popup.position = transform.TransformPoint(0, 0.3f, 0);
					popup.GetComponent<HitTypeHandler>().PlayAnimation();
					break;
				case HitType.pow:
					popup = spawnPool.Spawn(GameResources.Instance.m_Resources["pow"]);
					popup.position = transform.TransformPoint(0, 0.3f, 0);
					popup.GetComponent<HitTypeHandler>().PlayAnimation();
					break;
				case HitType.puff:
					popup = spawnPool.Spawn(GameResources.Instance.m_Resources["puff"]);
					popup.position = transform.TransformPoint(0, 0.3f, 0);
					popup.GetComponent<HitTypeHandler>().PlayAnimation();
					break;
				case HitType.shunt:
					popup = spawnPool.Spawn(GameResources.Instance.m_Resources["shunt"]);
					popup.position = transform.TransformPoint(0, 0.3f, 0);
					popup.GetComponent<HitTypeHandler>().PlayAnimation();
					break;
				case HitType.sok:
					popup = spawnPool.Spawn(GameResources.Instance.m_Resources["sok"]);
					popup.position = transform.TransformPoint(0, 0.3f, 0);
					popup.GetComponent<HitTypeHandler>().PlayAnimation();
					break;
				case HitType.whaam:
					popup = spawnPool.Spawn(GameResources.Instance.m_Resources["whaam"]);
					popup.position = transform.TransformPoint(0, 0.3f, 0);
					popup.GetComponent<HitTypeHandler>().PlayAnimation();
					break;
				case HitType.zap:
					popup = spawnPool.Spawn(GameResources.Instance.m_Resources["zap"]);
					popup.position = transform.TransformPoint(0, 0.3f, 0);
					popup.GetComponent<HitTypeHandler>().PlayAnimation();
					break;
			}
		}
	}

	/// <summary>
	/// Half of all calls spawn the blood type given, 0.15 units above the unit; other effect types
	/// spawn nothing.
	/// </summary>
	void CreateEffect(EffectType effect_type)
	{
		if (UnityEngine.Random.value < 0.5f) 
		{
			switch(effect_type)
			{
				case EffectType.blood_red:
					Transform blood = spawnPool.Spawn(GameResources.Instance.m_Resources["blood_red"]);
					blood.position = transform.TransformPoint(0, 0.15f, 0);
					break;
				case EffectType.blood_white:
					blood = spawnPool.Spawn(GameResources.Instance.m_Resources["blood_white"]);
					blood.position = transform.TransformPoint(0, 0.15f, 0);
					break;
			}
		}
	}
	float GetDistanceX(Vector3 current, Vector3 target)
	{
		return Mathf.Abs(current.x - target.x);
	}
	/// <summary>
	/// Returns an index with chance weight divided by total. It scales a random value by the total
	/// and subtracts weights until the remainder falls below one. For {80, 20}, a roll of 85 passes
	/// 80, leaves 5 and returns 1. Random.value can be exactly 1, which leaves the loop, so the
	/// last index is returned.
	/// </summary>
	int RandomProbability( int[] probs )
	{
		int total = 0;
		
		foreach( int p in probs )
		{
			total += p;	
		}
		
		float rand = UnityEngine.Random.value * total;
		for(int i = 0; i < probs.Length; i++ )
		{
			if( rand < probs[i] )
			{
				return i;	
			}
			rand -= probs[i];
		}
		
		return probs.Length - 1;
	}
	
	/// <summary>
	/// Calls method invokeCount times, waiting interval after each call, including the last.
	/// </summary>
	public IEnumerator InvokeMethod(Action method, float interval, int invokeCount) 
	{
		int i = 0;
		while (i < invokeCount) 
		{
			method();
			yield return new WaitForSeconds(interval);
			i++;
		}
	}
	public IEnumerator InvokeMethod(Action method, float interval, int invokeCount, Action complete) 
	{
		int i = 0;
		while (i < invokeCount) 
		{
			method();
			yield return new WaitForSeconds(interval);
			i++;
		}
		// Runs after the final wait, so a single call with a 3.9 second interval completes 3.9
		// seconds after it starts.
		complete();
	}

	// EFFECT
	public void Thunder() 
	{
		// A flat 150 through HitDamage, so defense still applies.
		HitDamage(150);
	}
	/// <summary>
	/// Eight ticks one second apart, each worth 20 percent of current health, so each tick is
	/// smaller than the one before. At 100 hp with def 5, the first tick of 20 removes 15. The
	/// effect object is destroyed after the eighth wait.
	/// </summary>
	public void Poison() 
	{
		GameObject poison = GameSpawner.Instance.Create(GameResources.Instance.m_Resources["Effect_Poison"], Vector3.zero, transform);
		StartCoroutine(InvokeMethod(() => 
		{
			if (!dead)
			{
				float dam = currentHp * 0.2f; // sát thương 20% máu
				HitDamage(dam);
			}
		}, 1f, 8, () => 
		{
			// complete
			Destroy(poison);
		}));
	}
	/// <summary>
	/// Stops animation and movement once, then after 3.9 seconds restores the speed and look-ahead
	/// values set in Start and removes the effect.
	/// </summary>
	public void Freeze() 
	{
		GameObject freeze = GameSpawner.Instance.Create(GameResources.Instance.m_Resources["Effect_Freeze"], Vector3.zero, transform);

		StartCoroutine(InvokeMethod(() => 
		{
			if (!dead)
			{
				skeletonAnimation.timeScale = 0;
				navAgent.lookAheadDistance = 0;
				navAgent.maxSpeed = 0;
			}
		}, 3.9f, 1, () => 
		{
			// complete
			skeletonAnimation.timeScale = 1;
			navAgent.lookAheadDistance = 0.5f;
			navAgent.maxSpeed = moveSpeed;
			Destroy(freeze);
		}));
	}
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
	}
	/// <summary>
	/// Same as Freeze, but lasts the given time and places its effect 0.5 units higher.
	/// </summary>
	public void Stun(float time) 
	{
		GameObject stun = GameSpawner.Instance.Create(GameResources.Instance.m_Resources["Effect_Stun"], new Vector3(0, 0.5f, 0), transform);
		StartCoroutine(InvokeMethod(() => 
		{
			if (!dead)
			{
				skeletonAnimation.timeScale = 0;
				navAgent.lookAheadDistance = 0;
				navAgent.maxSpeed = 0;
			}
		}, time, 1, () => 
		{
			// complete
			skeletonAnimation.timeScale = 1;
			navAgent.lookAheadDistance = 0.5f;
			navAgent.maxSpeed = moveSpeed;
			Destroy(stun);
		}));
	}
	
	/// <summary>
	/// Draws the attack radius around center in the editor for tuning atkRange.
	/// </summary>
	void OnDrawGizmos()
	{
		// Range Attack
		DebugExtension.DrawCircle(center.position, new Vector3(0, 0, 1), Color.red, atkRange);
	}
}
