// Stand-in for the collecting effect: moves the collected item from its pop position to the
// destination over a short time, then calls the completion callback.
using System;
using System.Collections;
using UnityEngine;

public class CollectingAnimation : MonoBehaviour
{
    public enum PLAY_SOUND_MODE
    {
    }

    const float duration = 0.5f;
    Vector3 dest, startScale, endScale;
    Transform popPosition;
    Action onCollected;

    // Headless: no sound and no controller, so the mode, controller and active flag go unused.
    public void Initialize(Vector3 dest, Transform popPosition, Vector3 startScale,
        Vector3 endScale, PLAY_SOUND_MODE playSoundMode, CollectingEffectController controller,
        bool active, Action onCollected)
    {
        this.dest = dest;
        this.popPosition = popPosition;
        this.startScale = startScale;
        this.endScale = endScale;
        this.onCollected = onCollected;
    }

    public void StartAnimation()
    {
        StartCoroutine(Collect());
    }

    IEnumerator Collect()
    {
        Vector3 start = popPosition.position;
        for (float t = 0f; t < duration; t += Time.deltaTime)
        {
            transform.position = Vector3.Lerp(start, dest, t / duration);
            transform.localScale = Vector3.Lerp(startScale, endScale, t / duration);
            yield return null;
        }
        transform.position = dest;
        transform.localScale = endScale;
        onCollected();
    }
}

public class CollectingEffectController : MonoBehaviour
{
}
