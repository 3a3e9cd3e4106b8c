/*
 * Runs a countdown bar. Init sets the duration and callback, and Update drains the fill and label
 * every frame and calls the callback once at zero. TimeEnd halts it without calling the callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerProgressUI : MonoBehaviour
{
    public Image image;
    public Text timeStr;
    float time;
    float max;
    System.Action func;
    bool isCheck;
    // Use this for initialization
    public void Init(float _time, System.Action _func)
    {
        time = _time;
        max = time;
        func = _func;
        timeStr.text = time.ToString("N0");
        isCheck = true;
    }
    public void TimeEnd()
    {
        isCheck = false;
    }
    // Update is called once per frame
    void Update()
    {
        if (isCheck)
        {
            time -= Time.deltaTime;
            if (time <= 0f)
            {
                time = 0f;
                func();
                isCheck = false;
            }
            timeStr.text = time.ToString("N1");
            // Fill runs from 1 to 0, so 7.5 of 10 seconds left gives 0.75.
            image.fillAmount = time / max;
        }
    }
}
