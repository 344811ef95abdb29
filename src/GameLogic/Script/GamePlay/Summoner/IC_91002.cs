/*
 * A stationary ranged summoner. It plays "born" once, then loops "wait". Each frame it scans 2.5
 * units for colliders outside five excluded layers. While something is found, it starts "atk1" and
 * turns to face it once per second of accumulated time. Each "event" key spawns a bullet_90002
 * through GameSpawner just above the unit, given 10–49 attack and the current target's transform.
 */
using UnityEngine;
using Spine;
using Spine.Unity;

public class IC_91002 : MonoBehaviour {
	
    public SkeletonAnimation m_Animation;
    public GameObject m_Bullet;

	private LayerMask layerMaskIgnore;

	private float timeUpdate;
	private bool m_FacingMove;

	private Transform m_Target;

	void Start () {
		layerMaskIgnore = ~(1 << LayerMask.NameToLayer("Default") | 1 << LayerMask.NameToLayer("Obstacle_Layer") | 1 << LayerMask.NameToLayer("Soldier_Layer") | 1 << LayerMask.NameToLayer("BulletMonster_Layer") | 1 << LayerMask.NameToLayer("BulletSoldier_Layer"));

        SetAnimation("born", false);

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
        // No animation name is checked, so any "event" key spawns a bullet if a target is still
        // held. A target cleared by Update stops pending shots.
        if (e.ToString() == "event" && m_Target != null)
        {
            GameObject bullet = GameSpawner.Instance.Create(m_Bullet, transform.TransformPoint(0f, 0.2f, 0f));
            bullet.GetComponent<bullet_90002>().m_Atk = Random.Range(10, 50);
            bullet.GetComponent<bullet_90002>().end = m_Target;
        }
    }

    void OnAnimationComplete(Spine.AnimationState state, int trackIndex, int loopCount)
    {
        switch (state.ToString())
        {
            case "born":
                SetAnimation("wait", true);
                break;
            case "wait":
                break;
            case "atk1":
                SetAnimation("wait", true);
                break;
            case "destroy":
                Destroy(gameObject);
                break;
        }
    }
    	
	void Update () 
    {		
		Collider2D scanTarget = Physics2D.OverlapCircle(transform.TransformPoint(0f, 0.15f, 0f), 2.5f, layerMaskIgnore);

		if(scanTarget != null)
		{
            m_Target = scanTarget.gameObject.transform;
			
			// The timer only grows while a target is present. Facing is updated only at each
			// attack, not every frame.
			timeUpdate += Time.deltaTime;
				
			if(timeUpdate >= 1.0F)
			{
				timeUpdate = 0.0F;
                
                SetAnimation("atk1", false);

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
		}
		else
        {
            // Clearing the target prevents an in-flight attack animation's event from spawning a
            // bullet.
            m_Target = null;
            SetAnimation("wait", true);
        }                
	}	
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
}
