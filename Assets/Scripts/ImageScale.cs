/*
 * On enable, grows the object by speed per axis each frame until its x scale reaches scale. On
 * disable, it resets to zero, so the next enable grows from nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ImageScale : MonoBehaviour
{
    public float speed;
    public float scale;
    private void OnEnable()
    {
        StartCoroutine(Scale());
    }

    IEnumerator Scale()
    {
        while (true)
        {
            transform.localScale += Vector3.one * speed;
            if (transform.localScale.x >= scale)
                break;

            yield return null;
        }
    }

    private void OnDisable()
    {
        transform.localScale = Vector3.zero;
    }
}
