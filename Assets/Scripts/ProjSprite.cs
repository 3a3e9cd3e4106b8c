/*
 * Caches the first SpriteRenderer on this object or its children in Awake so callers can swap or
 * read its sprite.
 */
using UnityEngine;

public class ProjSprite : MonoBehaviour
{
    SpriteRenderer sr;

    void Awake()
    {
        sr = GetComponentInChildren<SpriteRenderer>();
    }

    public void Set(Sprite sprite)
    {
        sr.sprite = sprite;
    }

    public Sprite GetSprite()
    {
        return sr.sprite;
    }

}
