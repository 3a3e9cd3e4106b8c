using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// 이미지 사라졋다 나왓다를 반복함
public class ImageAlphaFade : MonoBehaviour
{
    Image sp;
    public float speed;
    public FadeType type;
    public float max = 1f;
    int multi;
    float initA;
    public bool isRepeat;
    public void Awake()
    {
        sp = GetComponent<Image>();
        // FADE_OUT starts from the current alpha and goes down. FADE_IN starts at 0 and goes up.
        initA = type == FadeType.FADE_OUT ? sp.color.a : 0f;
        multi = type == FadeType.FADE_OUT ? -1 : +1;
        // The upper bound becomes the alpha set on the image, replacing the max field.
        max = sp.color.a;
    }
    private void OnEnable()
    {
        Color c = sp.color;
        c.a = initA;
        sp.color = c;

        StartCoroutine(Fade());
    }

     IEnumerator Fade()
    {
        Color c = sp.color;
        while (true)
        {
            c.a = Mathf.Clamp(c.a + speed * Time.deltaTime * multi, 0f, max);
            sp.color = c;

            // At either bound the fade reverses when isRepeat is set, and otherwise stops, with
            // alpha held at the bound.
            if (c.a <= 0f || c.a >= max)
            {
                if (!isRepeat)
                {
                    break;
                }
                multi *= -1;
            }
                 
            yield return null;
        }
    }

}
