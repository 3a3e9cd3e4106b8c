/*
 * Toggles an Image or SpriteRenderer between two sprites, with the Image taking precedence. When
 * isConnect is set, a Button on the same object drives OnClicked. Init resets to image1, and Set
 * shows a chosen parity.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwapSprite : MonoBehaviour
{
    Image image;
    SpriteRenderer spriteRenderer;
    Sprite sprite;
    public Sprite image1;
    public Sprite image2;
    Button btn;
    int index;
    public bool isConnect = true;
   // Use this for initialization
    void Awake()
    {
        image = GetComponent<Image>();
        spriteRenderer = GetComponent<SpriteRenderer>();
        btn = GetComponent<Button>();
        // isConnect must already be set when Awake runs, since this is where the listener is
        // added.
        if (null != btn && isConnect)
        {
            btn.onClick.AddListener(() =>
            {
                OnClicked();
            });
        }
    }
    public void OnClicked()
    {
        Swap();
        if (image)
        {
            image.sprite = sprite;
        }
        else if (spriteRenderer)
        {
            spriteRenderer.sprite = sprite;
        }
    }
    public void Set(int index)
    {
        // index is left unchanged here, so clicks continue from the old count: with index 1,
        // Set(0) shows image1, and a click then moves index to 2 and still shows image1.
        sprite = (index % 2 == 0) ? image1 : image2;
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
        sprite = (index % 2 == 0) ? image1 : image2;
    }
    public void Init()
    {
        index = 0;
        sprite = image1;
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
