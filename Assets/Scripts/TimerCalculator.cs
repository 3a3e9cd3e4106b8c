/*
 * Keeps a play-time clock in a singleton. Init restores hour, minute and second counters from
 * PlayerPrefs. Each Update call advances them along with a running total of scaled frame time.
 * Save writes them back under the same keys TimerText uses, and SetClearTime snapshots the time
 * for GetClearTime.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerCalculator : Singleton<TimerCalculator>
{
    public TimerType type;
    float currTime;
    float accumTime;
    float second2;
    float second;
    float minute;
    float hour;

    float clearsecond;
    float clearminute;
    float clearhour;

    /// <summary>
    /// Only hours, minutes and seconds are captured; accumTime is not.
    /// </summary>
    public void SetClearTime()
    {
        clearhour = hour;
        clearminute = minute;
        clearsecond = second;
    }
    public string GetClearTime()
    {
        // Floats print with two digits, so 1 h 5 min 9 s gives "01 : 05 : 09".
        return string.Format("{0:00} : {1:00} : {2:00}", clearhour, clearminute, clearsecond);
    }
    public string GetTime()
    {
        return string.Format("{0:00} : {1:00} : {2:00}", hour, minute, second);
    }
    
	public float GetAccum()
    {
        return accumTime;
    }
    public void Reset()
    {
        // Restarting the reference point keeps the next tick a full second away.
        currTime = Time.time;
        accumTime = 0f;
        second2 = 0f;
        second = 0f;
        minute = 0f;
        hour = 0f;
        Save();
    }
    public void Init()
    {
        currTime = Time.time;
        accumTime = PlayerPrefs.GetFloat("PLAY_TIME_ACCUM");
        second2 = PlayerPrefs.GetFloat("PLAY_TIME_SECOND2");
        second = PlayerPrefs.GetFloat("PLAY_TIME_SECOND");
        minute = PlayerPrefs.GetFloat("PLAY_TIME_MINUTE");
        hour = PlayerPrefs.GetFloat("PLAY_TIME_HOUR");
    }
    public void Save()
    {
        PlayerPrefs.SetFloat("PLAY_TIME_ACCUM", accumTime);
        PlayerPrefs.SetFloat("PLAY_TIME_SECOND2", second2);
        PlayerPrefs.SetFloat("PLAY_TIME_SECOND", second);
        PlayerPrefs.SetFloat("PLAY_TIME_MINUTE", minute);
        PlayerPrefs.SetFloat("PLAY_TIME_HOUR", hour);
        PlayerPrefs.Save();
    }
	public void Update()
    {
        accumTime += Time.deltaTime;
        // The cast applies only to the elapsed game time, so whole seconds are divided by
        // timeScale: at timeScale 2 the value reaches 1 after two game seconds, which is one real
        // second.
        second2 = (int)(Time.time - currTime) / Time.timeScale;
        if (second2 > 0.9f )
        {
            currTime = Time.time;
            second2 = 0;
            second++;
        }

        // Rolls seconds over at 60, also when a value above 59 was restored, and minutes into hours.
        if (second > 59.0f)
        {
            currTime = Time.time;
            second = 0f;
            minute++;

            if (minute > 59f)
            {
                minute = 0f;
                hour++;
            }
        }

    }

}
