using UnityEngine;
using UnityEngine.UI;

public class ColorFadeUI : MonoBehaviour
{
    public Color changeColor;
    public Image image;
    public float speed;

    Color dest;
    Color origin;

    float time = 0f;

    private void Awake()
    {
        if (image == null)
        {
            image = GetComponent<Image>();
        }

        origin = image.color;
        dest = image.color;
    }

    private void Update()
    {
        // time grows by speed per second. Lerp clamps at 1, where the colour has reached
        // changeColor and the two ends swap, so the colour goes back and forth.
        image.color = Color.Lerp(dest, changeColor, time += speed * Time.deltaTime);
        if (time >= 1f)
        {
            Swap();
        }
    }

    void Swap()
    {
        Color temp = dest;
        dest = changeColor;
        changeColor = temp;

        time = 0f;
    }

    /// <summary>
    /// Restores the colour from Awake so the next enable starts from it.
    /// </summary>
    private void OnDisable()
    {
        image.color = origin;
        time = 0f;
    }
}
