/*
 * Door transition drawn in front of the camera: two tk2d door sprites slide shut before a scene
 * loads and slide open after one starts. Each scene spawns its own instance from Resources, as
 * MapChoose does in Awake and OnClickBackScene. DoLoadIn uses From(), so each door starts at x ±12
 * and moves to its placed position, plays the loading sound, waits one second, then loads the
 * scene; DoLoadOut waits one second, moves the doors out to ±12 and destroys the object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class Door : MonoBehaviour {
    public AudioClip soundLoading;

    public GameObject m_DoorLeft;
    public GameObject m_DoorRight;

    public const float BASE_WIDTH = 960f;
    public const float BASE_HEIGHT = 640f;

    void Start()
    {
        // Normal speed is restored because WaitForSeconds and the tweens run on scaled time; at
        // timeScale 0 the transition would stall.
        Time.timeScale = 1;
        transform.position = new Vector3(Camera.main.transform.position.x,
                                            Camera.main.transform.position.y,
                                                    -2f);

        // Stretches the doors horizontally to the screen's aspect against the 960x640 base: at
        // 1920x1080, ratio = 960*1080 / (640*1920) = 0.84375, so x scale ≈ 1.185. The right door's
        // negative x scale mirrors it.
        float cameraRatio = (BASE_WIDTH * Screen.height) / (BASE_HEIGHT * Screen.width);
        m_DoorLeft.GetComponent<tk2dSprite>().scale = new Vector3(1f / cameraRatio, 1f, 1f);
        m_DoorRight.GetComponent<tk2dSprite>().scale = new Vector3(-1f / cameraRatio, 1f, 1f);
    }

    public void DoLoadIn(string sceneName)
    {
        Sequence mSequence = DOTween.Sequence();
        mSequence.Insert(0f, m_DoorLeft.transform.DOLocalMoveX(-12f, 1f).From().SetEase(Ease.Linear));
        mSequence.Insert(0f, m_DoorRight.transform.DOLocalMoveX(12f, 1f).From().SetEase(Ease.Linear).OnComplete(delegate ()
        {
            AudioManager.instance.PlaySound2D(soundLoading);
        }));
        mSequence.AppendInterval(1f);
        mSequence.OnComplete(() => DoInComplete(sceneName));
    }

    public void DoLoadOut()
    {
        StartCoroutine(LoadOut());
    }

    IEnumerator LoadOut()
    {
        yield return new WaitForSeconds(1f);
        Sequence mSequence = DOTween.Sequence();
        mSequence.Insert(0f, m_DoorLeft.transform.DOLocalMoveX(-12f, 1f).SetEase(Ease.Linear));
        mSequence.Insert(0f, m_DoorRight.transform.DOLocalMoveX(12f, 1f).SetEase(Ease.Linear));
        mSequence.OnComplete(DoOutComplete);
    }

    void DoInComplete(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }

    void DoOutComplete()
    {
        Destroy(gameObject);
    }
}
