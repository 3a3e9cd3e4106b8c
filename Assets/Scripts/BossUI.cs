using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A stage button of the boss list (or, with mode DEFENSE, of the defense list): starts its stage,
/// and while the lock its clear wrote runs, is off and shows the seconds left.
/// </summary>
public class BossUI : MonoBehaviour
{
    public Text nameStr;
    public Text timeStr;
    public Button btn;
    public GameModeType mode = GameModeType.BOSS;

    StageScript script;
    DateTime lockEnd;
    bool active = true;
    bool open = true;

    void Awake()
    {
        btn.onClick.AddListener(() =>
        {
            OnClicked();
        });
        LanguageMgr.OnChangeLanguage += ChangeLanguage;
    }

    void OnDestroy()
    {
        LanguageMgr.OnChangeLanguage -= ChangeLanguage;
    }

    void ChangeLanguage()
    {
        nameStr.text = SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage(script.name);
    }

    public void Init(StageScript _script)
    {
        script = _script;
        ChangeLanguage();
        Check();
    }

    /// <summary>
    /// The clear stores the lock's end under BOSS_STAGE or DEFENSE_STAGE plus the index, in the
    /// current culture; an empty value means no lock.
    /// </summary>
    public void Check()
    {
        string end = PlayerPrefs.GetString(mode + "_STAGE" + script.index);
        lockEnd = string.IsNullOrEmpty(end) ? DateTime.MinValue : DateTime.Parse(end);
        ActiveBtn(true);
    }

    /// <summary>
    /// Off while a mode runs; the list's Check turns it on again.
    /// </summary>
    public void ActiveBtn(bool _active)
    {
        active = _active;
        Update();
    }

    void Update()
    {
        TimeSpan left = lockEnd - DateTime.Now;
        bool locked = left.TotalSeconds > 0;
        // Written only when it changes, so the tutorial's lock on the button holds.
        if (open != (active && !locked))
        {
            open = active && !locked;
            btn.enabled = open;
        }
        timeStr.text = locked ? left.TotalSeconds.ToString("N0") + SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage("초") : string.Empty;
    }

    void OnClicked()
    {
        SingletonMonoBehaviour<AudioMgr>.Instance.OnButtonClicked();
        SingletonMonoBehaviour<GameMgr>.Instance.SetGameMode(mode, script.index);
    }
}
