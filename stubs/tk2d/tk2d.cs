// Replacement for 2D Toolkit's text, sprite, clipped sprite and button components, written from
// their callers: they keep the text, colour, sorting order, sprite id and clip rectangle set on them.
using System.Collections.Generic;
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
    public string text = "";
}

/// <summary>A sprite collection: a sprite's id is the index of its name.</summary>
public class tk2dSpriteCollectionData
{
    public readonly List<string> spriteNames = new List<string>();

    public tk2dSpriteCollectionData(params string[] names) { spriteNames.AddRange(names); }

    public int GetSpriteIdByName(string name)
    {
        int id = spriteNames.IndexOf(name);
        if (id < 0) Debug.LogError("tk2dSpriteCollectionData: no sprite named " + name);
        return id < 0 ? 0 : id;
    }
}

public class tk2dSprite : MonoBehaviour
{
    public Color color = new Color(1, 1, 1, 1);
    public int SortingOrder;
    public int spriteId;
    public tk2dSpriteCollectionData Collection;

    public void SetSprite(int newSpriteId) => spriteId = newSpriteId;
    public string spriteName => Collection?.spriteNames[spriteId];
}

public class tk2dClippedSprite : MonoBehaviour
{
    public Rect ClipRect = new Rect(0, 0, 1, 1);
}

public class tk2dButton : MonoBehaviour { }
