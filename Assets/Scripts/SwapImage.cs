/*
 * Toggles an Image, or a SpriteRenderer when there is no Image, between the sprites of image1 and
 * image2. Init shows image1, and each click flips to the other.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwapImage : MonoBehaviour
{
    Image image;
    SpriteRenderer spriteRenderer;
    Sprite sprite;
    public Image image1;
    public Image image2;
    int index;
    // Use this for initialization
    void Awake()
    {
        image = GetComponent<Image>();
        spriteRenderer = GetComponent<SpriteRenderer>();
    }
    public void OnClicked()
    {
        Swap();
        // An Image takes precedence when both components exist.
        if (image)
        {
            image.sprite = sprite;
        }
        else if (spriteRenderer)
        {
            spriteRenderer.sprite = sprite;
        }
    }
    void Swap()
    {
        index++;
        // Parity picks the sprite: after Init, one click gives image2 and two give image1.
        sprite = (index % 2 == 0) ? image1.sprite : image2.sprite;
    }
    public void Init()
    {
        index = 0;
        sprite = image1.sprite;
        if (image)
        {
            image.sprite = sprite;
        }
        else if (spriteRenderer)
        {
            spriteRenderer.sprite = sprite;
        }
    }
}
