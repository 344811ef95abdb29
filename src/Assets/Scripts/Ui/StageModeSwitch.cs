/*
 * One of several mode icons that act as a single-choice group through the
 * OnTriggerClickUIStageMode event. Clicking an unselected icon switches it to the "waikuang4"
 * sprite and broadcasts its own GameObject, Boolean true and m_LevelMode. Every listening switch
 * receives that broadcast; any switch other than the sender turns itself to "waikuang3" and marks
 * itself unselected.
 */
using UnityEngine;
using UnityEngine.Events;

public class StageModeSwitch : MonoBehaviour
{
    public int m_LevelMode;

    private tk2dSprite m_TargetSprite;
    private bool m_IsUIStageMode = false;

    void Start()
    {
        m_TargetSprite = GetComponent<tk2dSprite>();
    }

    void OnEnable()
    {
        GameEventManager.StartListening("OnTriggerClickUIStageMode", new UnityAction<GameEventArgs>(OnTriggerClickUIStageMode));
    }

    void OnDisable()
    {
        GameEventManager.StopListening("OnTriggerClickUIStageMode", new UnityAction<GameEventArgs>(OnTriggerClickUIStageMode));
    }

    /// <summary>
    /// Only events with Boolean true are handled. For another switch's broadcast, m_IsUIStageMode
    /// is set true first, so the else branch runs and this switch ends unselected with "waikuang3".
    /// Its own broadcast comes back with GameObject equal to itself and leaves it selected.
    /// </summary>
    void OnTriggerClickUIStageMode(GameEventArgs args)
    {
        if (args != null)
        {
            if (args.Boolean)
            {
                m_IsUIStageMode = args.Boolean;
                if (args.GameObject != this.gameObject)
                {
                    if (!m_IsUIStageMode)
                    {
                        m_IsUIStageMode = true;
                        m_TargetSprite.SetSprite("waikuang4");
                        GameEventManager.TriggerEvent("OnTriggerClickUIStageMode", new GameEventArgs()
                        {
                            GameObject = this.gameObject,
                            Boolean = true,
                            Integer = this.m_LevelMode
                        });
                    }
                    else
                    {
                        m_IsUIStageMode = false;
                        m_TargetSprite.SetSprite("waikuang3");
                    }
                }
            }
        }
    }

    /// <summary>
    /// A click on the already selected icon does nothing, so the event is not sent again.
    /// </summary>
    public void OnClickIcon()
    {
        if (!m_IsUIStageMode)
        {
            m_IsUIStageMode = true;
            m_TargetSprite.SetSprite("waikuang4");
            GameEventManager.TriggerEvent("OnTriggerClickUIStageMode", new GameEventArgs()
            {
                GameObject = this.gameObject,
                Boolean = true,
                Integer = m_LevelMode
            });
        }
    }
}
