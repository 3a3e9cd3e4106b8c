/*
 * Shows one day's cell in an attendance reward list. Init binds the cell to a script entry and
 * fills in the day number, reward icon and amount, and Reward grants that amount and plays
 * feedback. The cell stays subscribed to language changes while it exists, so the day label is
 * rebuilt in the current language.
 */
using UnityEngine;
using UnityEngine.UI;
public class AttendanceCheckUI : MonoBehaviour
{
    public Image image;
    public Image check;          // 체크박스
    public Text dayStr;          // 날짜 텍스트
    public Text rewardStr;          // 보상 텍스트

    AttendanceCheckScript script;

    private void Awake()
    {
        LanguageMgr.OnChangeLanguage += ChangeLanguage;
    }

    private void OnDestroy()
    {
        LanguageMgr.OnChangeLanguage -= ChangeLanguage;
    }

    void ChangeLanguage()
    {
        dayStr.text = string.Format("{0}{1}", script.index+ 1, SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage("일차"));
    }

    public void Init(AttendanceCheckScript _script)
    {
        script = _script;
        // The day label is 1-based: the entry at index 0 shows as 1, followed by the localized day
        // suffix.
        dayStr.text = string.Format("{0}{1}", script.index + 1,SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage("일차"));
        image.sprite = Util.GetRewardImage(script.type);
        rewardStr.text = script.gold.ToString();
    }

    public void Check(bool b)
    {
        check.enabled = b;
    }

    public void Reward()
    {
        Util.GetReward(script.gold, script.type);
        check.enabled = true;
        SingletonMonoBehaviour<AudioMgr>.Instance.EffectPlay("itemGet");
        SingletonMonoBehaviour<EffectMgr>.Instance.Launch(EffDefine.CONFETTI_BLAST, Vector3.zero);
    }
}
