/*
 * Fades a Text out, or pulses it when repeat is set, inside a coroutine. OnEnable restores full
 * alpha and starts the fade if isAwake is set. Fade either starts it, or hides the text and stops
 * it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TextAlphaFade : SingletonMonoBehaviour<TextAlphaFade>
{
    Text text;
    public float speed;
    public bool isAwake;
    public bool repeat;
    // Use this for initialization
    void Awake()
    {
        text = GetComponent<Text>();
    }
    private void OnEnable()
    {
        Color color = text.color;
        color.a = 1;
        text.color = color;
        if (isAwake)
        {
            StartCoroutine("StartFade");
        }
    }
    public void Fade(bool active)
    {
        if (active)
        {

            StartCoroutine("StartFade");
        }
        else
        {
            text.enabled = false;
            FadeStop();
        }
    }
    public void FadeStop()
    {
        StopAllCoroutines();
    }
    IEnumerator StartFade()
    {

        text.enabled = true;
        Color color = text.color;
        while (true)
        {
            // A positive speed lowers alpha; after a flip, the negative speed raises it back
            // toward 1.
            color.a = Mathf.Clamp01(color.a - speed * Time.deltaTime);
            text.color = color;
            // At either end the direction flips; alpha stops at 0 or 1 before turning back.
            if (color.a <= 0f || color.a >= 1f)
            {
                if (repeat)
                {
                    // The sign change stays in the field, so it carries into later runs.
                    speed *= -1;
                }
                else
                    break;
            }
            yield return null;
        }
    }
}
