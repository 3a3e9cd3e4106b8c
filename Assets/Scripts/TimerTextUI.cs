/*
 * Runs a countdown label. Set converts minutes to seconds and starts a per-frame coroutine that
 * shows mm:ss until zero. Stop halts it, and GetRemainder reports the seconds left.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TimerTextUI : SingletonMonoBehaviour<TimerTextUI>
{
    public Text time;
    float remainTime;
    public float GetRemainder()
    {
        return remainTime;
    }
    public void Set(float time)
    {
        // Minutes in, seconds out: Set(1.5) gives 90 seconds, first shown as 01:30.
        remainTime = time * 60f;
        StartCoroutine("UpdateTime");
    }
    public void Stop()
    {
        StopAllCoroutines();
    }
    IEnumerator UpdateTime()
    {
        while (true)
        {
            remainTime -= Time.deltaTime;
            if (remainTime <= 0)
                remainTime = 0.0f;
            // Conversion rounds to nearest, so 119.6 seconds shows as 02:00.
            int seconds = System.Convert.ToInt32(remainTime);
            time.text = string.Format("{0:00}:{1:00}", seconds / 60, seconds % 60);
            
            if (remainTime <= 0)
                break;
            yield return null;
        }
    }
}
