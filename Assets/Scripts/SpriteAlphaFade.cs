/*
 * Fades a SpriteRenderer's alpha once per enable, at speed per second. FADE_OUT starts at the
 * sprite's alpha as read in Awake and lowers it, while FADE_IN starts at 0 and raises it. The loop
 * stops once alpha reaches 0 or max.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The direction of an alpha fade: FADE_OUT lowers alpha to 0, FADE_IN raises it.
/// </summary>
public enum FadeType
{
    FADE_OUT = 0,
    FADE_IN 
}

public class SpriteAlphaFade : MonoBehaviour
{
    SpriteRenderer sp;
    public float speed;
    public FadeType type;
    public float max = 1f;
    int multi;
    float initA;
    public void Awake()
    {
        sp = GetComponent<SpriteRenderer>();
        initA = type == FadeType.FADE_OUT ? sp.color.a : 0f;
        multi = type == FadeType.FADE_OUT ? -1 : +1;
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
            // Alpha is not clamped, so the last step can overshoot slightly below 0 or above max.
            c.a += speed * Time.deltaTime * multi;
            sp.color = c;

            if (c.a <= 0f || c.a >= max)
            {
                break;
            }
                 
            yield return null;
        }
    }

}
