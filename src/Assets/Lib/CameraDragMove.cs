/*
 * Loads the map prefab for the selected stage, then lets the player pan the camera horizontally by
 * dragging, and keeps a minimap view marker in step. Start sets the pan limits from the map's
 * anchors and the screen's anchors; Update then reads touch or mouse input each frame. Item-bag
 * and support events each arm at most one pending effect, and the next press that hits no collider
 * runs it at the pressed world point instead of starting a pan. ResetCamera tweens back to the
 * start position unless the game has ended.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using DG.Tweening;

public class CameraDragMove : MonoBehaviour
{
    /// <summary>
    /// Static and not set in Start; Update reads it to place the minimap marker, so it must be
    /// assigned before any pan.
    /// </summary>
    public static Camera minimapCamera;
    public MapController scrMapController;
    public TileMapController scrTileMapController;
    public TileObjects scrTileObjects;
    /// <summary>
    /// Middle left and right set the pan limits in Start; upper left is where the map prefab is
    /// spawned.
    /// </summary>
    public Transform Anchor_MiddleLeft;
    public Transform Anchor_MiddleRight;
    public Transform Anchor_UpperLeft;
    public Transform Anchor_LowerLeft;
    

    /// <summary>
    /// Middle left and right give the marker track's origin and width; min and max clamp the
    /// marker.
    /// </summary>
    public Transform Anchor_MiddleLeft_Minimap;
    public Transform Anchor_MiddleRight_Minimap;
    public Transform Anchor_MinLeft_Minimap;
    public Transform Anchor_MaxRight_Minimap;
    /// <summary>
    /// Marker moved across the minimap to show where the camera currently is.
    /// </summary>
    public Transform m_CommViewMinimap;
    /// <summary>
    /// Effect prefabs spawned by the queued item-bag and support actions.
    /// </summary>
    public GameObject m_Thunder;
    public GameObject m_Poison;
    public GameObject m_Wrath;
    public GameObject m_Speed;
    public GameObject m_Freeze;
    public GameObject m_HpRecovery;
    public GameObject m_Meteorite;
    public GameObject m_Mist;
    public GameObject m_Tower;
    
    [HideInInspector]
    private bool isGameWinLose;
    /// <summary>
    /// True while a pan has moved this object more than 0.1 units from where it was when the press
    /// began.
    /// </summary>
    public bool Drag;
    /// <summary>
    /// Set when a press hits a 3D collider; cleared only while a pan has moved 0.1 units or less.
    /// </summary>
    public bool m_IsUiTouch;

    /// <summary>
    /// Camera position captured in Start before the camera is moved to minX; ResetCamera tweens
    /// back here.
    /// </summary>
    private Vector3 m_ResetCamera;
    /// <summary>
    /// This initializer is overwritten in Start.
    /// </summary>
    private float maxX = 8.5f;
    /// <summary>
    /// World point under the pointer when the current pan began.
    /// </summary>
    private Vector3 Origin;
    /// <summary>
    /// Pointer world position minus camera position, refreshed on every frame of a press.
    /// </summary>
    private Vector3 Diference;
    /// <summary>
    /// True from the first panning frame of a press until the first frame with no press.
    /// </summary>
    private bool Move;

    private float minX;
    private float widthMinimap;
    private float minXMinimap;
    private float maxXMinimap;

    /// <summary>
    /// Each queue holds at most one pending action, because the event handlers clear it before they
    /// enqueue.
    /// </summary>
    readonly Queue<Action> _executionQueue = new Queue<Action>();
    readonly Queue<Action> _executionQueueSupport = new Queue<Action>();
    private Vector3 startPos;
    private Vector3 offset;
    /// <summary>
    /// Set just before the matching queued action runs; the action reads the field when it is
    /// invoked, not when it is enqueued.
    /// </summary>
    private Vector3 m_PositionActionItemBag;
    /// <summary>
    /// Stays true until release, so the rest of that press does not pan.
    /// </summary>
    private bool isActionItemBag = false;
    private Vector3 m_PositionActionSupport;
    private bool isActionSupport = false;

	// Use this for initialization
	void Start ()
    {
        Vector3 shiftPos = Anchor_LowerLeft.position - new Vector3(-0.16f, -0.16f, 0);
        GameObject map = Instantiate(GetMapObject(), Anchor_UpperLeft.position, Quaternion.identity);
        scrMapController = map.GetComponent<MapController>();
        scrTileObjects = scrMapController.objects.GetComponent<TileObjects>();

        m_ResetCamera = Camera.main.transform.position;
        float _distMiddeLeftToCameraMiddle = Vector2.Distance(transform.position, Anchor_MiddleLeft.position);
        float _distMiddeRightToCameraMiddle = Vector2.Distance(transform.position, Anchor_MiddleRight.position);
        
        // minX is the map's left anchor x plus the distance from this object to the screen's left
        // anchor, so at minX the screen's left edge meets the map's. Example: a map edge at -10
        // and a distance of 4 give minX -6; maxX mirrors this from the right.
        minX = scrMapController.Anchor_MiddleLeft.x + _distMiddeLeftToCameraMiddle;
        maxX = scrMapController.Anchor_MiddleRight.x - _distMiddeRightToCameraMiddle;

        // Track width used to scale a 0–1 viewport x into a marker position.
        widthMinimap = Mathf.Abs(Anchor_MiddleLeft_Minimap.position.x - Anchor_MiddleRight_Minimap.position.x);
        minXMinimap = Anchor_MinLeft_Minimap.position.x;
        maxXMinimap = Anchor_MaxRight_Minimap.position.x;

        // Starts at the leftmost pan position, with the marker at its leftmost point.
        transform.position = new Vector3(minX, 0, -10);
        m_CommViewMinimap.position = new Vector3(minXMinimap, m_CommViewMinimap.position.y, 0);
    }

    void OnEnable()
    {
        // Paired with the StopListening calls in OnDisable, so a disabled object receives none of
        // these events.
        GameEventManager.StartListening("OnAttackItemBag", OnAttackItemBag);
        GameEventManager.StartListening("OnAttackSupport", OnAttackSupport);
        GameEventManager.StartListening("OnGameWinLose", OnGameWinLose);
    }

    void OnDisable()
    {
        GameEventManager.StopListening("OnAttackItemBag", OnAttackItemBag);
        GameEventManager.StopListening("OnAttackSupport", OnAttackSupport);
        GameEventManager.StopListening("OnGameWinLose", OnGameWinLose);
    }

    private void OnGameWinLose(GameEventArgs arg0)
    {
        // Blocks ResetCamera from then on; this class never clears the flag.
        isGameWinLose = true;
    }

    void OnAttackSupport(GameEventArgs arg0)
    {
        // A non-null event arms one support action and replaces any pending one; a null event
        // cancels the pending one.
        if (arg0 != null)
        {
            lock (_executionQueueSupport)
            {
                _executionQueueSupport.Clear();
                _executionQueueSupport.Enqueue(() =>
                {
                    // The callback runs when the action fires on a later press, not when the event
                    // arrives.
                    if (arg0.Callback != null)
                    {
                        arg0.Callback();
                    }
                    // Integer picks the effect; values outside 0–3 spawn nothing, but the callback
                    // has still run.
                    switch (arg0.Integer)
                    {
                        case 0:
                            GameStatic.m_CountFireHellUsed++;
                            // Case 0 scatters five meteorites at random points within one unit of
                            // the press point.
                            for (int i = 0; i < 5; i++)
                            {
                                GameSpawner.Instance.Create(m_Meteorite, new Vector2(m_PositionActionSupport.x, m_PositionActionSupport.y) + UnityEngine.Random.insideUnitCircle * 1);
                            }
                            break;
                        case 1:
                            GameStatic.m_CountRecoverHpSkillUsed++;
                            GameSpawner.Instance.Create(m_HpRecovery, new Vector3(m_PositionActionSupport.x, m_PositionActionSupport.y,0));
                            break;
                        case 2:
                            GameSpawner.Instance.Create(m_Mist, new Vector3(m_PositionActionSupport.x, m_PositionActionSupport.y, 0));
                            break;
                        case 3:
                            GameSpawner.Instance.Create(m_Tower, new Vector3(m_PositionActionSupport.x, m_PositionActionSupport.y, 0));
                            break;
                    }
                });
            }
        }
        else
        {
            lock (_executionQueueSupport)
            {
                _executionQueueSupport.Clear();
            }
        }
    }

    /// <summary>
    /// Same arm-or-cancel pattern as OnAttackSupport, with its own queue and its own press
    /// position.
    /// </summary>
    void OnAttackItemBag(GameEventArgs arg0)
    {
        if (arg0 != null)
        {
            lock (_executionQueue)
            {
                _executionQueue.Clear();
                _executionQueue.Enqueue(() =>
                {
                    if (arg0.Callback != null)
                    {
                        arg0.Callback();
                    }
                    // 0 and unknown values spawn nothing; only case 3 raises a usage counter.
                    switch (arg0.Integer)
                    {
                        case 0:
                            break;
                        case 1:
                            GameSpawner.Instance.Create(m_Thunder, new Vector3(m_PositionActionItemBag.x, m_PositionActionItemBag.y, 0));
                            break;
                        case 2:
                            GameSpawner.Instance.Create(m_Wrath, new Vector3(m_PositionActionItemBag.x, m_PositionActionItemBag.y, 0));
                            break;
                        case 3:
                            GameStatic.m_CountFreezeSkillUsed++;
                            GameSpawner.Instance.Create(m_Freeze, new Vector3(m_PositionActionItemBag.x, m_PositionActionItemBag.y, 0));
                            break;
                        case 4:
                            GameSpawner.Instance.Create(m_Speed, new Vector3(m_PositionActionItemBag.x, m_PositionActionItemBag.y, 0));
                            break;
                        case 5:
                            GameSpawner.Instance.Create(m_Poison, new Vector3(m_PositionActionItemBag.x, m_PositionActionItemBag.y, 0));
                            break;
                        default:
                            break;
                    }
                });
            }
        }
        else
        {
            lock (_executionQueue)
            {
                _executionQueue.Clear();
            }
        }
    }

    // Update is called once per frame
    void Update ()
    {
        // A press counts while the first touch is moving or the left mouse button is held; when
        // neither holds, Move is cleared.
        if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved) || Input.GetMouseButton(0))
        {
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // Any 3D collider under the pointer counts as a UI touch, so that press neither fires
            // a queued action nor pans.
            bool onUI = Physics.Raycast(ray, out hit);
            if (!onUI)
            {
                // The support action runs before the item-bag action, and both can fire on the
                // same frame.
                lock (_executionQueue)
                {
                    if (_executionQueueSupport.Count > 0)
                    {
                        isActionSupport = true;
                        // The position is stored first because the queued lambda reads this field
                        // when it runs.
                        m_PositionActionSupport = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                        _executionQueueSupport.Dequeue().Invoke();
                    }
                    if (_executionQueue.Count > 0)
                    {
                        isActionItemBag = true;
                        m_PositionActionItemBag = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                        _executionQueue.Dequeue().Invoke();
                    }
                }
                // Either flag blocks panning for the rest of the press.
                if (isActionItemBag == false && isActionSupport == false)
                {
                    // Computed before Move is set, so on the first frame Origin minus Diference
                    // equals the current camera x and the view does not jump.
                    Diference = (Camera.main.ScreenToWorldPoint(Input.mousePosition)) - Camera.main.transform.position;
                    if (Move == false)
                    {
                        Move = true;
                        Origin = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                        startPos = transform.position;
                        // Fired once when a pan starts, not on every frame.
                        GameEventManager.TriggerEvent("OnClickUpgradeHouse", new GameEventArgs
                        {
                            Boolean = true
                        });
                    }
                }

            }
            else
            {
                m_IsUiTouch = true;
            }
        }
        else
        {
            Move = false;
        }

        if (Move)
        {
            // New x = Origin.x minus (pointer world x minus camera x), which keeps the
            // first-touched world point under the pointer. Example: Origin.x 5 with the pointer 2
            // units left of center gives x 7, which is then clamped to minX..maxX. y and z are
            // forced to 0 and -10.
            Camera.main.transform.position = new Vector3(Mathf.Clamp(Origin.x - Diference.x, minX, maxX), 0, -10);

            // Marker x = this object's viewport x in the minimap camera, times the track width,
            // plus the middle-left anchor x, clamped to the min and max anchors. Example: viewport
            // 0.5, width 4 and anchor 1 give 3.
            Vector3 _shiftVector = minimapCamera.WorldToViewportPoint(transform.position);
            _shiftVector.x = Mathf.Clamp((_shiftVector.x * widthMinimap + Anchor_MiddleLeft_Minimap.position.x), Anchor_MinLeft_Minimap.position.x, Anchor_MaxRight_Minimap.position.x);
            _shiftVector.y = m_CommViewMinimap.position.y;
            _shiftVector.z = 0;
            m_CommViewMinimap.position = _shiftVector;

            // Distance from the press-start position decides whether the press counts as a drag;
            // 0.1 units or less does not.
            offset = transform.position - startPos;
            float _distUnit = offset.magnitude;
            if (_distUnit > 0.1f)
            {
                Drag = true;
            }
            else
            {
                Drag = false;
                m_IsUiTouch = false;
            }
        }

        // Clearing the flags on release lets the next press pan again.
        if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended) || Input.GetMouseButtonUp(0))
        {
            isActionItemBag = false;
            isActionSupport = false;
        }
    }

    public void ResetCamera()
    {
        if (!isGameWinLose)
        {
            // Duration is the horizontal distance divided by 20, a linear 20 units per second;
            // being 10 units away takes 0.5 s. DOMove moves all three axes back to the stored
            // position.
            float _distance = Mathf.Abs(Camera.main.transform.position.x - m_ResetCamera.x);
            Camera.main.transform.DOMove(m_ResetCamera, _distance / 20f).SetEase(Ease.Linear);
        }
    }

    /// <summary>
    /// Maps GameStatic.m_StageSelected values 0–29 to map prefab paths under Resources; any other
    /// index returns null, and so does Resources.Load when no asset exists at the path.
    /// </summary>
    GameObject GetMapObject()
    {
        GameObject _tempObject = null;
        switch (GameStatic.m_StageSelected)
        {
            case 0:
                _tempObject = Resources.Load<GameObject>("map/map_cd_01_001");
                break;
            case 1:
                _tempObject = Resources.Load<GameObject>("map/map_cd_01_002");
                break;
            case 2:
                _tempObject = Resources.Load<GameObject>("map/map_cd_01_003");
                break;
            case 3:
                _tempObject = Resources.Load<GameObject>("map/map_cd_01_004");
                break;
            case 4:
                _tempObject = Resources.Load<GameObject>("map/map_cd_01_005");
                break;
            case 5:
                _tempObject = Resources.Load<GameObject>("map/map_cd_02_006");
                break;
            case 6:
                _tempObject = Resources.Load<GameObject>("map/map_cd_02_007");
                break;
            case 7:
                _tempObject = Resources.Load<GameObject>("map/map_cd_02_008");
                break;
            case 8:
                _tempObject = Resources.Load<GameObject>("map/map_cd_02_009");
                break;
            case 9:
                _tempObject = Resources.Load<GameObject>("map/map_cd_02_010");
                break;
            case 10:
                _tempObject = Resources.Load<GameObject>("map/map_cd_03_011");
                break;
            case 11:
                _tempObject = Resources.Load<GameObject>("map/map_cd_03_012");
                break;
            case 12:
                _tempObject = Resources.Load<GameObject>("map/map_cd_03_013");
                break;
            case 13:
                _tempObject = Resources.Load<GameObject>("map/map_cd_03_014");
                break;
            case 14:
                _tempObject = Resources.Load<GameObject>("map/map_cd_03_015");
                break;
            case 15:
                _tempObject = Resources.Load<GameObject>("map/map_cd_03_016");
                break;
            case 16:
                _tempObject = Resources.Load<GameObject>("map/map_cd_04_017");
                break;
            case 17:
                _tempObject = Resources.Load<GameObject>("map/map_cd_04_018");
                break;
            case 18:
                _tempObject = Resources.Load<GameObject>("map/map_cd_04_019");
                break;
            case 19:
                _tempObject = Resources.Load<GameObject>("map/map_cd_04_020");
                break;
            case 20:
                _tempObject = Resources.Load<GameObject>("map/map_sm_01_021");
                break;
            case 21:
                _tempObject = Resources.Load<GameObject>("map/map_sm_01_022");
                break;
            case 22:
                _tempObject = Resources.Load<GameObject>("map/map_sm_01_023");
                break;
            case 23:
                _tempObject = Resources.Load<GameObject>("map/map_sm_01_024");
                break;
            case 24:
                _tempObject = Resources.Load<GameObject>("map/map_sm_01_025");
                break;
            case 25:
                _tempObject = Resources.Load<GameObject>("map/map_sm_01_026");
                break;
            case 26:
                _tempObject = Resources.Load<GameObject>("map/map_sm_01_027");
                break;
            case 27:
                _tempObject = Resources.Load<GameObject>("map/map_sm_01_028");
                break;
            case 28:
                _tempObject = Resources.Load<GameObject>("map/map_sm_01_029");
                break;
            case 29:
                _tempObject = Resources.Load<GameObject>("map/map_sm_01_030");
                break;
        }
        return _tempObject;
    }
}
