/*
 * Locks a button for lockTime minutes and shows a countdown. The unlock moment is stored in
 * PlayerPrefs under the key str, so a lock survives restarts. Check reads it back, and Update
 * counts down until that moment passes, then clears the key and re-enables the button.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class LockTimerUI : MonoBehaviour
{
    Button btn;
    public bool connectBtn = true;
    public Text time;           // 남은 시간
    bool timecheck;
    DateTime lastDateTime;      // 마지막 남은 시간
    public string str;
    public GameObject timerObj;
    public float lockTime;

    private void Awake()
    {
        btn = GetComponent<Button>();
        if (connectBtn)
        {
            btn.onClick.AddListener(() =>
            {
                OnClicked();
            });
        }

    }

    public bool IsTimeCheck()
    {
        return timecheck;
    }


    public void Init(float _lockTime,string _str)
    {
        lockTime = _lockTime;
        str = _str;

        Check();
    }

    private void OnEnable()
    {
        // Reads the saved time again whenever the object is shown, so a lock set earlier picks its
        // countdown back up.
        if (!string.IsNullOrEmpty(str))
        {
            Check();
        }
    }

    // 남은 타이머 시간이 있을 경우
    public void Check()
    {
        string savedTime = PlayerPrefs.GetString(str);
        // A stored empty string means unlocked, because CheckTime writes an empty string on expiry
        // instead of deleting the key.
        bool isLocked = !string.IsNullOrEmpty(savedTime);

        if (null == btn && connectBtn)
        {
            btn = GetComponent<Button>();
        }

        
        btn.enabled = !isLocked;
        timerObj.SetActive(isLocked);


        if (isLocked)
        {
            // Parse and the DateTime.ToString in Save both use the current culture's format.
            lastDateTime = DateTime.Parse(savedTime);
            timecheck = true;
        }
    }

    void CheckTime()
    {
        TimeSpan remain = lastDateTime - DateTime.Now;
        // Shows the remaining time as whole seconds, so 90.4 seconds left shows as 90 followed by
        // the localized seconds suffix.
        time.text = remain.TotalSeconds.ToString("N0");
        time.text += SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage("초");
        if (remain.TotalSeconds <= 0f)
        {
            timerObj.SetActive(false);
            time.text = string.Empty;
            timecheck = false;
            PlayerPrefs.SetString(str, string.Empty);
            PlayerPrefs.Save();
            btn.enabled = true;
        }
    }

    private void Update()
    {
        if (timecheck)
        {
            CheckTime();
        }
    }

    public void OnClicked()
    {
        btn.enabled = false;
        Save();
    }

    void Save()
    {

        timerObj.SetActive(true);
        DateTime myDateTime = DateTime.Now.AddMinutes(lockTime);

        // lastdatetime 저장해줌
        PlayerPrefs.SetString(str, myDateTime.ToString());
        PlayerPrefs.Save();

        Check();
    }
}
