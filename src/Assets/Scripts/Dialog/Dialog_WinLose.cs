/*
 * Shows the end-of-stage result. Music stops in Awake, and Start picks the "win" or "lose" skin
 * and sound from isWinOrLose. On a win it marks the selected stage unlocked, stores the chosen
 * mode as its level and unlocks the next stage. The buttons work only after an animation
 * completion sets m_isOnClick; both then load "map" through the door prefab, and Continue also
 * saves.
 */
using Spine;
using Spine.Unity;
using UnityEngine;

public class Dialog_WinLose : MonoBehaviour
{
    public AudioClip soundVictory;
    public AudioClip soundLose;
    public SkeletonAnimation skeletonAnimation;
    public bool isWinOrLose;
    /// <summary>
    /// Set by each animation completion and cleared by a click, so one press is accepted per
    /// completion.
    /// </summary>
    bool m_isOnClick;

    void Awake()
    {
        AudioManager.instance.StopMusic();
    }

    void Start()
    {
        skeletonAnimation.state.Complete += OnAnimationComplete;
        if (isWinOrLose)
        {
            skeletonAnimation.skeleton.SetSkin("win");
            AudioManager.instance.PlaySound2D(soundVictory);

            GameStatic.m_StagePrefs[GameStatic.m_StageSelected].unlock = 1;
            GameStatic.m_StagePrefs[GameStatic.m_StageSelected].level = GameStatic.m_StageModeSelected;

            // Writes the entry after the selected stage, so m_StagePrefs must hold one.
            GameStatic.m_StagePrefs[GameStatic.m_StageSelected + 1].unlock = 1;
        }
        else
        {
            skeletonAnimation.skeleton.SetSkin("lose");
            AudioManager.instance.PlaySound2D(soundLose);
        }
    }

    void OnAnimationComplete(Spine.AnimationState state, int trackIndex, int loopCount)
    {
        m_isOnClick = true;
    }

    public void OnClickContinue()
    {
        if (!m_isOnClick)
            return;
        m_isOnClick = false;
        GameObject doorPrefab = Resources.Load<GameObject>("ui/UI_Door");
        GameObject doorObj = GameObject.Instantiate(doorPrefab);

        doorObj.GetComponent<Door>().DoLoadIn("map");
        // The save runs after the door transition has started.
        LifeCycleGame.Instance.SaveGame();
    }

    public void OnClickRestart()
    {
        if (!m_isOnClick)
            return;
        m_isOnClick = false;
        GameObject doorPrefab = Resources.Load<GameObject>("ui/UI_Door");
        GameObject doorObj = GameObject.Instantiate(doorPrefab);
        doorObj.GetComponent<Door>().DoLoadIn("map");
    }
}
