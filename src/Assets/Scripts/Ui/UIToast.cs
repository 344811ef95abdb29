/*
 * Toast popup: Initialize sets the text and background size, then floats up 0.5 units over 1.5 s
 * and destroys itself when done.
 */
using DG.Tweening;
using UnityEngine;

public class UIToast : MonoBehaviour
{
    public tk2dSlicedSprite m_Background;
    public tk2dTextMesh m_TxtMessage;

    public void Initialize(string text, int width, int height)
    {
        m_TxtMessage.text = text;
        m_TxtMessage.Commit();
        m_Background.dimensions = new Vector2(width, height);

        transform.DOLocalMoveY(transform.localPosition.y + 0.5f, 1.5f).SetEase(Ease.Linear).OnComplete(delegate
        {
            Destroy(gameObject);
        });
    }
}
