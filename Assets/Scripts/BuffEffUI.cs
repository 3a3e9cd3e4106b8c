/*
 * Displays a buff effect by assigning the given sprite to its SpriteRenderer.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuffEffUI : MonoBehaviour
{
    public SpriteRenderer image;

    public void Init(Sprite s)
    {
        image.sprite = s;
    }
}
