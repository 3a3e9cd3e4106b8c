/*
 * Full-screen fade overlay on an Image. FadeIn raises alpha from 0 to 1 and FadeOut lowers it from
 * 1 to 0 at speed per second, and either can run a callback delay seconds afterwards. awakeType
 * can start one of them automatically in Awake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class SceneFadeInOut : MonoBehaviour
{
    Image image;
    public float speed;
    public FadeAwakeProgress awakeType;
    public bool isDisable;
    private void OnDisable()
    {
        image.enabled = false;
    }

    void Awake()
    {
        image = GetComponent<Image>();
        image.enabled = false;

        switch (awakeType)
        {
            case FadeAwakeProgress.FADE_IN:
                FadeIn();
                break;
            case FadeAwakeProgress.FADE_OUT:
                FadeOut();
                break;
        }
    }

    public void FadeOut(Action func = null, float delay = 0f)
    {
        // The image is turned on for the fade and is left on afterwards only when isDisable is
        // false.
        image.enabled = true;
        StartCoroutine(StartFadeOut(func,delay));
    }

    IEnumerator StartFadeOut(Action func = null, float delay = 0f)
    {
        
        Color init = image.color;
        init.a = 1f;
        image.color = init;

        // c is a copy, so its changes appear only because it is assigned back to image.color each
        // frame.
        Color c = image.color;
        while (true)
        {
            c.a -= (speed * Time.deltaTime);
            image.color = c;
            if (c.a <= 0f)
            {
                break;
            }
            yield return null;
        }

        image.enabled = !isDisable;
        if (func != null)
        {
            // The wait happens only when a callback is given; with no callback the coroutine ends
            // as soon as the fade does.
            yield return new WaitForSeconds(delay);
            func();
        }            
    }

    public void FadeIn(Action func = null, float delay = 0f)
    {
        image.enabled = true;
        StartCoroutine(StartFadeIn(func,delay));
    }

    IEnumerator StartFadeIn(Action func = null,float delay = 0f)
    {
        Color init = image.color;
        init.a = 0f;
        image.color = init;

        Color c = image.color;
        while (true)
        {
            c.a += (speed * Time.deltaTime);
            image.color = c;
            if (c.a >= 1f)
            {
                break;
            }
            yield return null;
        }

        image.enabled = !isDisable;
        if (func != null)
        {
            yield return new WaitForSeconds(delay);
            func();
        }
    }
}
