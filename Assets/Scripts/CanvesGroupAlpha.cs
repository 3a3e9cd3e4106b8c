/*
 * Fades a CanvasGroup from fully opaque to transparent, losing speed alpha per second, then
 * deactivates the object.
 */
using System.Collections;
using UnityEngine;

public class CanvesGroupAlpha : MonoBehaviour
{
    CanvasGroup canvasGroup;
    bool isFading;
    public float speed = 1f;

    void Awake()
    {
        canvasGroup = GetComponent<CanvasGroup>();
    }

    public void Active()
    {
        // isFading stops a second fade from overlapping the first; it is cleared in OnDisable,
        // which runs when the finished fade deactivates the object.
        if (isFading)
            return;

        isFading = true;
        StartCoroutine(StartFadeIn());
    }

    private void OnDisable()
    {
        isFading = false;
    }

    IEnumerator StartFadeIn()
    {
        canvasGroup.alpha = 1f;
        while (true)
        {
            canvasGroup.alpha -= (speed * Time.deltaTime);
            if (canvasGroup.alpha <= 0f)
            {
                break;
            }
            yield return null;
        }

        gameObject.SetActive(false);
    }
}
