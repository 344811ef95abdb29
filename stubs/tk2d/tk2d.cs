// Stand-in for 2D Toolkit (tk2d, Unikron): sprites keep their values, text meshes keep their text,
// and tk2dUIItem fires its click events and SendMessage target when the host clicks it. Nothing is drawn.
using System;
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
    public Vector3 scale = Vector3.one;
}

public class tk2dSprite : tk2dBaseSprite
{
}

public class tk2dTextMesh : MonoBehaviour
{
    public string text = "";
    public void Commit() { }
}

public class tk2dUIItem : MonoBehaviour
{
    public GameObject sendMessageTarget;
    public string SendMessageOnClickMethodName = "";
    public event Action OnClick;
    public event Action<tk2dUIItem> OnClickUIItem;

    /// <summary>A tap on the item: its click events, then its SendMessage target.</summary>
    public void SimulateClick()
    {
        OnClick?.Invoke();
        OnClickUIItem?.Invoke(this);
        if (sendMessageTarget != null && SendMessageOnClickMethodName != "")
            sendMessageTarget.SendMessage(SendMessageOnClickMethodName, this, SendMessageOptions.RequireReceiver);
    }
}

public static class tk2dSystem
{
    public static string CurrentPlatform = "1x";
}
