/*
 * A walking melee unit. Each frame it looks for any collider within 2.5 units outside five
 * excluded layers, and steers a PolyNavAgent toward it until something is within 0.5. While in
 * reach it stops and starts an "atk1" animation once per second of accumulated time. The hit is
 * applied when that animation fires its "event" key, for 10–49 damage. Animation callbacks are
 * wired in Start and removed in OnDestroy.
 */
using UnityEngine;
using Spine;
using Spine.Unity;

public class IC_61016 : MonoBehaviour {
	
    public SkeletonAnimation m_Animation;
	
	private LayerMask layerMaskIgnore;

    public GameController scrGameController;

	public GameObject m_Player;
	public GameObject m_Target;

	private float timeUpdate;
	private bool m_FacingMove;

	private PolyNavAgent _agent;
	/// <summary>
	/// The agent component is looked up lazily on first use and cached.
	/// </summary>
	public PolyNavAgent agent {
		get {
			if (!_agent)
				_agent = GetComponent<PolyNavAgent>();
			return _agent;
		}
	}
	void Start () {		
		agent.maxSpeed = 1f;
		
		// This inverts the OR of the five named layers, so the scans hit every other layer.
		layerMaskIgnore = ~(1 << LayerMask.NameToLayer("Default") | 1 << LayerMask.NameToLayer("Obstacle_Layer") | 1 << LayerMask.NameToLayer("Soldier_Layer") | 1 << LayerMask.NameToLayer("BulletMonster_Layer") | 1 << LayerMask.NameToLayer("BulletSoldier_Layer"));

        SetAnimation("wait", true);

        m_Animation.state.Event += OnAnimationEvent;
		m_Animation.state.Complete += OnAnimationComplete;
	}

    void OnDestroy()
    {
        m_Animation.state.Event -= OnAnimationEvent;
        m_Animation.state.Complete -= OnAnimationComplete;
    }

    void OnAnimationEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
        switch (state.ToString())
        {
            case "atk1":
                // Damage waits for the animation's "event" key rather than being applied when the
                // attack starts. A target lost in between (set to null in Update) takes no hit.
                if (e.ToString() == "event" && m_Target != null)
                {
                    IHealth health = m_Target.GetComponent<IHealth>();
                    if (health != null)
                        health.HitDamage(Random.Range(10, 50), EffectType.blood_red);
                }
                break;
        }
    }

    void OnAnimationComplete(Spine.AnimationState state, int trackIndex, int loopCount)
    {
        switch (state.ToString())
        {
            case "atk1":
                SetAnimation("wait", true);
                break;
            case "wait":
                break;
            case "run":
                break;
            case "die":
                Destroy(gameObject);
                break;
        }
    }

    /// <summary>
    /// The animation is restarted only when a different name is requested. That lets Update call
    /// this every frame without resetting a looping "run" or "wait".
    /// </summary>
    void SetAnimation(string strNameAnim, bool loop)
    {
        Spine.AnimationState state = m_Animation.state;

        if (state == null)
            return;
        Spine.TrackEntry entry = state.GetCurrent(0);

        if (entry == null || entry.Animation.Name != strNameAnim)
        {
            state.SetAnimation(0, strNameAnim, loop);
        }
    }
    	
	void Update () {		
		Collider2D scanTarget = Physics2D.OverlapCircle(transform.TransformPoint(0f, 0.15f, 0f), 2.5f, layerMaskIgnore);

		if(scanTarget != null)
		{
			m_Target = scanTarget.gameObject;
			
			Collider2D scanRangeAtk = Physics2D.OverlapCircle(transform.TransformPoint(0f, 0.15f, 0f), 0.5f, layerMaskIgnore);
			
			// Something is within 2.5 but nothing within 0.5, so the unit chases. The chase target
			// is the first collider found in the wide scan.
			if(scanRangeAtk == null)
			{
				agent.SetDestination(m_Target.transform.position);
				SetAnimation("run", true);
			}
			else
			{
				// Setting the destination to its own position halts the agent. The timer grows
				// only while in reach, so the first swing comes 1 s after arriving.
				agent.SetDestination(transform.position);
				timeUpdate += Time.deltaTime;
				
				if(timeUpdate >= 1.0F)
				{
					timeUpdate = 0.0F;      
					SetAnimation("atk1", false);
                }
			}
			
			// FlipX is true when the target lies to the left.
			if(m_Target.transform.position.x < transform.position.x)
			{
				m_FacingMove = true;
				m_Animation.skeleton.FlipX = m_FacingMove;
			}
			else
			{
				m_FacingMove = false;
				m_Animation.skeleton.FlipX = m_FacingMove;
			}
		}
		else
		{
            m_Target = null;
			SetAnimation("wait", true);
        }  	
				
		// This copies y into z so depth order follows vertical screen position.
		transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.y);
	}	
}
