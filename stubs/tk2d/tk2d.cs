// Stand-in for 2D Toolkit (tk2d, Unikron): sprites keep their sprite name, scale, colour, clip rect and
// dimensions; text meshes keep their text; tk2dUIItem fires its click events and SendMessage target when
// the host clicks it; scroll areas, progress bars and tile maps keep their values. Nothing is drawn.
using System;
using UnityEngine;

public class tk2dSpriteDefinition
{
    public string name;
}

public class tk2dBaseSprite : MonoBehaviour
{
    public Vector3 scale = Vector3.one;
    public Color color = new Color(1f, 1f, 1f, 1f);
    /// <summary>Not tk2d: the size in world units the host gives the sprite, for GetBounds.</summary>
    public Vector2 size = new Vector2(1f, 1f);
    tk2dSpriteDefinition current = new tk2dSpriteDefinition { name = "" };

    public tk2dSpriteDefinition CurrentSprite { get { return current; } }
    public void SetSprite(string spriteName) { current = new tk2dSpriteDefinition { name = spriteName }; }

    public Bounds GetBounds()
    {
        return new Bounds(Vector3.zero, new Vector3(size.x * Mathf.Abs(scale.x), size.y * Mathf.Abs(scale.y), 0f));
    }

    protected void UpdateCollider() { }
}

public class tk2dSprite : tk2dBaseSprite { }

public class tk2dSlicedSprite : tk2dBaseSprite
{
    public Vector2 dimensions = new Vector2(100f, 100f);
}

public class tk2dClippedSprite : tk2dBaseSprite
{
    public Rect ClipRect = new Rect(0f, 0f, 1f, 1f);
}

public class tk2dTextMesh : MonoBehaviour
{
    public string text = "";
    public Color color = new Color(1f, 1f, 1f, 1f);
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

public class tk2dUIScrollableArea : MonoBehaviour
{
    public float Value;
    public float ContentLength;
}

public class tk2dUIScrollbar : MonoBehaviour
{
    public float Value;
}

public class tk2dUIProgressBar : MonoBehaviour
{
    public float Value;
}

public class tk2dTileMap : MonoBehaviour
{
    public int width, height;
    public tk2dRuntime.TileMap.Layer[] Layers = new tk2dRuntime.TileMap.Layer[0];
    public float tileSize = 1f;
    public Vector3 GetTilePosition(int x, int y) { return new Vector3(x * tileSize, y * tileSize, 0f); }
}

namespace tk2dRuntime.TileMap
{
    public class SpriteChunk
    {
        public GameObject gameObject;
    }

    public class Layer
    {
        public GameObject gameObject;
        public int numColumns, numRows;
        public SpriteChunk[] chunks = new SpriteChunk[0];
        public SpriteChunk GetChunk(int x, int y) { return chunks[y * numColumns + x]; }
    }
}

public static class tk2dSystem
{
    public static string CurrentPlatform = "1x";
}
