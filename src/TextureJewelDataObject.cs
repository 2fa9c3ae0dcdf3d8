/*
 * Serializable pairings of a texture with a cell, jewel or object type, and an asset storing the
 * jewel pairings as a list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TextureJewelDataObject : ScriptableObject
{
    public List<TextureJewel> textureTiles=new List<TextureJewel>();
    /// <summary>
    /// Returns the same list instance as the public field, so callers can still change its
    /// contents.
    /// </summary>
    public List<TextureJewel> TextureTiles
    {
        get
        {
            return textureTiles;
        }
    }
}

/// <summary>
/// Holds only a texture, with no type tag.
/// </summary>
[Serializable]
public class TextureTile
{
    public Texture2D texture;
}

[Serializable]
public class TextureCell
{
    public Texture2D texture;
    public CellType type;
}

[Serializable]
public class TextureJewel
{
    public Texture2D texture;
    public JewelsType type;
}

[Serializable]
public class TextureObject
{
    public Texture2D texture;
    public SpecialObject type;
}
