using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Play-time clock shown as hours, minutes and seconds, restored from and saved to player
/// preferences.
/// </summary>
public class TimerText : SingletonMonoBehaviour<TimerText>
{
    public TimerType type;
    public Text time;
    float currTime;
    float second2;
    float second;
    float minute;
    float hour;

    public string GetTime()
    {
        return time.text;
    }
    // Use this for initialization
    void Awake()
    {
        currTime = Time.time;
        second2 = PlayerPrefs.GetFloat("PLAY_TIME_SECOND2");
        second = PlayerPrefs.GetFloat("PLAY_TIME_SECOND");
        minute = PlayerPrefs.GetFloat("PLAY_TIME_MINUTE");
        hour = PlayerPrefs.GetFloat("PLAY_TIME_HOUR");
    }
    public void Save()
    {
        PlayerPrefs.SetFloat("PLAY_TIME_SECOND2", second2);
        PlayerPrefs.SetFloat("PLAY_TIME_SECOND", second);
        PlayerPrefs.SetFloat("PLAY_TIME_MINUTE", minute);
        PlayerPrefs.SetFloat("PLAY_TIME_HOUR", hour);
        PlayerPrefs.Save();
    }
    // Update is called once per frame
    void Update()
    {
            // Whole elapsed real seconds divided by time scale; at time scale 0 this divides by
            // zero.
            second2 = (int)(Time.time - currTime) / Time.timeScale;
        // Above 0.9 means at least one whole second has passed, and one second is added however
        // many elapsed.
        if (second2 > 0.9f )
        {
            currTime = Time.time;
            second2 = 0;
            second++;
        }

        // Seconds roll over at 60, also when a value above 59 was restored, and minutes roll over
        // into hours the same way.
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

        // Values print zero-padded, as 01 : 05 : 09.
        time.text = string.Format("{0:00} : {1:00} : {2:00}", hour, minute, second);

    }
}
