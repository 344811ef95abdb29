/*
 * Drives the map screen: opens with a door transition, starts menu music, lets the player drag the
 * camera sideways within the background's edges, and opens dialogs from buttons. Star and diamond
 * labels and the header sprite update through GameEventManager events that it listens to while
 * enabled. Chest rewards advance GameStatic.m_TreasureIndex against the thresholds in
 * m_TreasurePrefs. Stage flags report clicks through the OnClickMapFlag event, which opens the map
 * dialog for that stage. Most state lives in GameStatic, which this class reads and writes
 * directly.
 */
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class MapChoose : MonoBehaviour
{
    public AudioClip musicMenu;

    public GameObject Dialog_Heroes;
    public GameObject Dialog_Summon;
    public GameObject Dialog_Shop;
    public GameObject Dialog_SkiLL;
    public GameObject Dialog_Achievement;
    public GameObject Dialog_MapShow;
    public GameObject Dialog_Setting;
    public GameObject Dialog_Quit;

    public Transform m_MiddleCenter;

    public Transform m_Camera;
    public Transform Anchor_Left_Camera;
    public Transform Anchor_Center_Camera;
    public Transform Anchor_Left_BG;
    public Transform Anchor_Right_BG;

    public tk2dSprite m_Header;

    public tk2dTextMesh m_TxtStar;
    public tk2dTextMesh m_TxtDiamond;

    public tk2dTextMesh m_TxtLeftStar;
    public tk2dTextMesh m_TxtMiddleStar;
    public tk2dTextMesh m_TxtRightStar;

    /// <summary>
    /// Drag state: Origin is the world point under the pointer when a drag starts, Diference the
    /// pointer's current offset from the camera, and minX/maxX the camera's x limits set in Start.
    /// </summary>
    private Vector3 Origin;
    private Vector3 Diference;
    private bool Drag;
    private bool Move;
    private float minX;
    private float maxX;
    private Vector3 startPos;
    private Vector3 offset;

    /// <summary>
    /// Spawns a fresh door prefab and opens it, so the scene is revealed when the doors part after
    /// their one-second wait.
    /// </summary>
    void Awake()
    {
        Application.targetFrameRate = 60;
        GameObject _ObjDoor = Resources.Load<GameObject>("ui/UI_Door");
        GameObject _door = Instantiate(_ObjDoor);
        _door.GetComponent<Door>().DoLoadOut();
    }

    // Use this for initialization
    void Start()
    {
        AudioManager.instance.PlayMusic(musicMenu, 5f);
        // The distance from the centre camera anchor to the left one serves as half the view
        // width: the camera starts that far right of the left background edge and is kept that far
        // inside both edges. Example: left BG x -20, right BG x 20, half width 4.8 gives a camera
        // range of -15.2 to 15.2.
        float _middleToLeft = Vector2.Distance(Anchor_Center_Camera.position, Anchor_Left_Camera.position);
        // TransformPoint works in Anchor_Left_BG's local space, so its scale and rotation affect
        // the start spot, while minX below adds the distance in world units.
        m_Camera.position = Anchor_Left_BG.TransformPoint(_middleToLeft, 0, -10);
        minX = Anchor_Left_BG.transform.position.x + _middleToLeft;
        maxX = Anchor_Right_BG.transform.position.x - _middleToLeft;

        // The star total is recomputed from the saved stage levels each time this scene starts.
        GameStatic.Star = GetStarOfGame();
        GameStatic.Star = GameStatic.Star;
        GameStatic.Diamond = GameStatic.Diamond;

        // OnEnable runs before Start, so OnHeroSelected is already listening and the header shows
        // the selected hero's "<Id>_head" sprite.
        GameEventManager.TriggerEvent("OnHeroSelected",
            new GameEventArgs()
            {
                String = GameStatic.m_HeroPrefs[GameStatic.m_HeroSelected].Id + "_head"
            }
        );
        SetDetailRewardByStar();
    }

    /// <summary>
    /// Subscribes to hero, star, diamond and map-flag events while the component is enabled;
    /// OnDisable stops listening to the same four.
    /// </summary>
    void OnEnable()
    {
        GameEventManager.StartListening("OnHeroSelected", new UnityAction<GameEventArgs>(OnHeroSelected));
        GameEventManager.StartListening("OnStarChanged", new UnityAction<GameEventArgs>(OnStarChanged));
        GameEventManager.StartListening("OnDiamondChanged", new UnityAction<GameEventArgs>(OnDiamondChanged));
        GameEventManager.StartListening("OnClickMapFlag", new UnityAction<GameEventArgs>(OnClickMapFlag));
    }

    void OnDisable()
    {
        GameEventManager.StopListening("OnHeroSelected", new UnityAction<GameEventArgs>(OnHeroSelected));
        GameEventManager.StopListening("OnStarChanged", new UnityAction<GameEventArgs>(OnStarChanged));
        GameEventManager.StopListening("OnDiamondChanged", new UnityAction<GameEventArgs>(OnDiamondChanged));
        GameEventManager.StopListening("OnClickMapFlag", new UnityAction<GameEventArgs>(OnClickMapFlag));
    }

    /// <summary>
    /// Null args are ignored; otherwise args.String is used as the header sprite name.
    /// </summary>
    private void OnHeroSelected(GameEventArgs args)
    {
        if (args != null)
        {
            m_Header.SetSprite(args.String);
        }
    }

    /// <summary>
    /// The label reads GameStatic.Star itself rather than the event args, so it shows whatever
    /// value is stored when the event fires.
    /// </summary>
    private void OnStarChanged(GameEventArgs arg0)
    {
        m_TxtStar.text = GameStatic.Star.ToString();
        m_TxtStar.Commit();
    }

    private void OnDiamondChanged(GameEventArgs arg0)
    {
        m_TxtDiamond.text = GameStatic.Diamond.ToString();
        m_TxtDiamond.Commit();
    }

    public void OnClickBackScene()
    {
        AudioManager.instance.PlaySound2D("Button");
        GameObject _ObjDoor = Resources.Load<GameObject>("ui/UI_Door");
        GameObject _door = Instantiate(_ObjDoor);
        _door.GetComponent<Door>().DoLoadIn("menu");
    }

    public void OnClickOpenHeroes()
    {
        AudioManager.instance.PlaySound2D("Button");
        Dialog_Heroes.SetActive(true);
    }

    /// <summary>
    /// Destroys the clicked item, so this button works once per scene load, then shows the
    /// watch-video dialog at the camera's centre.
    /// </summary>
    public void OnClickWatchAds(tk2dUIItem item)
    {
        Destroy(item.gameObject);

        GameObject _WatchVideo = Instantiate(Resources.Load<GameObject>
                                        ("ui/dialog/Dialog_UI_WatchVideo")) as GameObject;
        _WatchVideo.transform.position = new Vector3(Camera.main.transform.position.x,
                                                    Camera.main.transform.position.y,
                                                            0f);
    }

    public void OnClickOpenSummon()
    {
        AudioManager.instance.PlaySound2D("Button");
        Dialog_Summon.SetActive(true);
    }

    public void OnClickOpenShop()
    {
        AudioManager.instance.PlaySound2D("Button");
        Dialog_Shop.SetActive(true);
    }

    public void OnClickOpenSkiLL()
    {
        AudioManager.instance.PlaySound2D("Button");
        Dialog_SkiLL.SetActive(true);
    }

    public void OnClickOpenAchievement()
    {
        AudioManager.instance.PlaySound2D("Button");
        Dialog_Achievement.SetActive(true);
    }

    /// <summary>
    /// The stage index arrives in arg0.Integer from StageFlag.OnClickFlag and is set on the map
    /// dialog before it is activated.
    /// </summary>
    private void OnClickMapFlag(GameEventArgs arg0)
    {
        AudioManager.instance.PlaySound2D("Button");
        Dialog_MapShow.GetComponent<Dialog_Map_Show>().m_StageSelected = arg0.Integer;
        Dialog_MapShow.SetActive(true);
    }

    /// <summary>
    /// m_TreasureIndex is the last chest opened and index + 1 the next. Below 9, if the star total
    /// reaches the next chest's star, the award dialog shows its award, the index advances and that
    /// award is added to Diamond; otherwise a toast says there are not enough stars, in Vietnamese
    /// for country code VN and English elsewhere. At 9 or more the click only plays the sound.
    /// Example: index 2, next star 30, Star 31 opens chest 3 and the index becomes 3.
    /// </summary>
    public void OnClickRewardByStar()
    {
        AudioManager.instance.PlaySound2D("Button");
        if (GameStatic.m_TreasureIndex < 9)
        {
            if (GameStatic.Star >= GameStatic.m_TreasurePrefs[GameStatic.m_TreasureIndex + 1].star)
            {
                GameObject _Award = Instantiate(Resources.Load<GameObject>
                                                            ("ui/dialog/Dialog_UI_Award"), m_MiddleCenter);
                // Dialogs spawned under m_MiddleCenter are placed at its centre with local z -1,
                // in front of the anchor.
                _Award.transform.localPosition = new Vector3(0, 0, -1f);
                Dialog_Award _scrAward = _Award.GetComponent<Dialog_Award>();
                _scrAward.SetAward("ico_gem", GameStatic.m_TreasurePrefs[GameStatic.m_TreasureIndex + 1].award);

                GameStatic.m_TreasureIndex = GameStatic.m_TreasureIndex + 1;
                // After the increment the index points at the chest just opened, so this adds the
                // same award the dialog shows.
                GameStatic.Diamond += GameStatic.m_TreasurePrefs[GameStatic.m_TreasureIndex].award;
                SetDetailRewardByStar();
            }
            else
            {
                var _toast = Instantiate(Resources.Load<GameObject>("ui/Toast")).GetComponent<UIToast>();
                _toast.gameObject.transform.position = new Vector3(
                                                                    Camera.main.transform.position.x,
                                                                    Camera.main.transform.position.y,
                                                                    0f);

                if (GameStatic.m_CountryCode.Equals("VN"))
                {
                    _toast.Initialize("Bạn không đủ sao để mở rương.", 850, 40);
                }
                else
                {
                    _toast.Initialize("Not enough star to open chest.", 850, 40);
                }
            }
        }
    }

    public void OnClickRate()
    {
        UniRate.Instance.RateIfNetworkAvailable();
        // isRated is set unconditionally right after the rate request.
        GameStatic.isRated = true;
    }

    public void OnClickSetting()
    {
        AudioManager.instance.PlaySound2D("Button");
        Dialog_Setting.SetActive(true);
    }

    public void OnClickGiftcode()
    {
        AudioManager.instance.PlaySound2D("Button");
        GameObject obj = Instantiate(Resources.Load<GameObject>("ui/dialog/Dialog_UI_Giftcode"), m_MiddleCenter) as GameObject;
        obj.transform.localPosition = new Vector3(0, 0, -1f);
    }

    public void OnClickDailyReward()
    {
        AudioManager.instance.PlaySound2D("Button");
        GameObject _DailyReward = Instantiate(Resources.Load<GameObject>("ui/dialog/Dialog_UI_DailyReward"), m_MiddleCenter);
        _DailyReward.transform.localPosition = new Vector3(0, 0, -1f);
    }

    public void OnClickMail()
    {
        AudioManager.instance.PlaySound2D("Button");
        GameObject _Mail = Instantiate(Resources.Load<GameObject>("ui/dialog/Dialog_UI_Mail"), m_MiddleCenter);
        _Mail.transform.localPosition = new Vector3(0, 0, -1f);
    }

    public void OnClickAddDiamonds()
    {
        AudioManager.instance.PlaySound2D("Button");
        Dialog_Shop.SetActive(true);
    }

    void Update()
    {
        // Escape opens the quit dialog only while it is not already showing.
        if (!Dialog_Quit.activeInHierarchy)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Dialog_Quit.SetActive(true);
            }
        }

        // Precedence groups this as (touch moved) || (mouse button held). The ray is a 3D Physics
        // raycast from the pointer, so pointing at any 3D collider, such as a StageFlag's
        // BoxCollider, neither starts nor updates a drag and leaves Drag as it was.
        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetMouseButton(0))
        {
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (!Physics.Raycast(ray, out hit))
            {
                Diference = (Camera.main.ScreenToWorldPoint(Input.mousePosition)) - Camera.main.transform.position;
                if (Drag == false)
                {
                    Drag = true;
                    Origin = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                }
            }
        }
        else
        {
            // Releasing the touch or mouse ends the drag, so the next press captures a new Origin.
            Drag = false;
        }

        if (Drag)
        {
            // The camera x becomes Origin.x − Diference.x, which keeps the grabbed world point
            // under the pointer. Example: camera at 10, pointer 2 units right of it gives Origin
            // 12; when the pointer moves to 1 unit left of the camera, the camera goes to 13, then
            // it is clamped to minX..maxX. Y is forced to 0 and z to -10.
            Camera.main.transform.position = new Vector3(Mathf.Clamp((Origin - Diference).x, minX, maxX), 0, -10);
        }
    }

    /// <summary>
    /// Adds each stage's level (0 to 3 stars, as StageFlag shows them) into the star total; stages
    /// at levels 3, 2 and 0 give 5.
    /// </summary>
    private int GetStarOfGame()
    {
        int _Star = 0;
        for (int i = 0; i < GameStatic.m_StagePrefs.Length; i++)
        {
            _Star += GameStatic.m_StagePrefs[i].level;
        }
        return _Star;
    }

    /// <summary>
    /// The three labels show the star thresholds of the chest at m_TreasureIndex and the two after
    /// it, so m_TreasurePrefs must have entries up to index + 2.
    /// </summary>
    private void SetDetailRewardByStar()
    {
        m_TxtLeftStar.text = GameStatic.m_TreasurePrefs[GameStatic.m_TreasureIndex].star + "";
        m_TxtLeftStar.Commit();

        m_TxtMiddleStar.text = GameStatic.m_TreasurePrefs[GameStatic.m_TreasureIndex + 1].star + "";
        m_TxtMiddleStar.Commit();

        m_TxtRightStar.text = GameStatic.m_TreasurePrefs[GameStatic.m_TreasureIndex + 2].star + "";
        m_TxtRightStar.Commit();
    }
}
