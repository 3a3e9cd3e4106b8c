/*
 * Slides a UI element rightward to x = 0, pauses one second, then moves on to max. Move advances
 * anchoredPosition at speed units per second until x reaches the current target, clamps it there
 * and schedules SetMove, which repeats once a second.
 */
using UnityEngine;
using System.Collections;
using System.Linq.Expressions;

public class StageStartUI : MonoBehaviour {
    RectTransform rect;
    public float speed;
    public float max;
    float zero;
    float value;

	// Use this for initialization
	void Awake () {
        rect = GetComponent<RectTransform>();
        value = zero;
        StartCoroutine(Move());
    }

    void SetMove()
    {
        value = max;
        StartCoroutine(Move());
    }
    IEnumerator Move()
    {
        while(true)
        {
            rect.anchoredPosition += Vector2.right * speed * Time.deltaTime;
            // Movement only goes right, so if x already exceeds the target the first frame snaps
            // it back. From x = -800 at speed 500, the element reaches 0 in 1.6 s.
            if (rect.anchoredPosition.x >= value)
            {
                var temp = rect.anchoredPosition;
                temp.x = value;
                rect.anchoredPosition = temp;
                break;
            }
            yield return null;
        }
        Invoke("SetMove", 1);
    }
}
