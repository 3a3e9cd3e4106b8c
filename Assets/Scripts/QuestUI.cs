/*
 * Shows one quest row and its progress toward script.value. Once the target is reached, the player
 * can claim the reward plainly or doubled after a rewarded ad. A claim pays out every full
 * multiple of the target at once, takes the same amount off QuestMgr and asks QuestMgrUI to
 * recheck the notification.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class QuestUI : MonoBehaviour
{
    public Text title;
    public Text valueStr;
    public Image[] closeImages;
    public Image[] rewardImages;
    public Image questImage;
    public Text reward;

    private QuestScript script;
    private int value;
    private int id;

    public Image bar;
    public Button btn;
    public Button adbtn;

    /// <summary>
    /// Set to 2 only while the ad's success callback runs OnClicked, then reset to 1.
    /// </summary>
    private int rewardMultiplier = 1;

    public void Init(int _id, QuestScript _script)
    {
        script = _script;
        title.text = SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage(script.name);
        id = _id;
        questImage.sprite = Singleton<ScriptMgr>.Instance.GetSprite(script.questImage, SpritesType.QUEST);
        Array.ForEach(rewardImages, r => r.sprite = Util.GetRewardImage(script.type));
        reward.text = script.reward.ToString();
        SetValue();
    }
    
    private void Awake()
    {
        btn.onClick.AddListener(() => OnClicked());
        adbtn.onClick.AddListener(() => OnClickedAD());
        // Unsubscribed in OnDestroy so the static event does not call into a destroyed row.
        LanguageMgr.OnChangeLanguage += ChangeLanguage;
    }

    private void OnDestroy()
    {
        LanguageMgr.OnChangeLanguage -= ChangeLanguage;
    }

    private void ChangeLanguage()
    {
        title.text = SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage(script.name);
    }

    public void Set(int _value)
    {
        value = _value;
        SetValue();
    }

    public bool IsComplete()
    {
        return value >= script.value;
    }

    void OnClickedAD()
    {
        SingletonMonoBehaviour<UnityAdsRewarded>.Instance.OnShowAds(() =>
        {
            rewardMultiplier = 2;
            OnClicked();
            rewardMultiplier = 1;
        },
        () =>
        {
            SingletonMonoBehaviour<UImgr>.Instance.ShowEx(SingletonMonoBehaviour<LanguageMgr>.Instance
                .GetLanguage("광고가 제대로 완료되지 않았습니다"));
        });
    }

    void OnClicked()
    {
        if (value < script.value)
        {
            return;
        }

        SingletonMonoBehaviour<AudioMgr>.Instance.EffectPlay("coin");

        // Example: value 25 with a target of 10 gives multi 2, leaves 5 and subtracts 20 from
        // QuestMgr. It pays twice the reward, or four times after an ad.
        int multi = (value / script.value);
        value -= (script.value * multi);
        // The row id doubles as the quest type, which ties the list order to the enum.
        Singleton<QuestMgr>.Instance.Subtract((QuestType)id, (script.value * multi));

        switch (script.type)
        {
            case RewardType.GOLD:
                SingletonMonoBehaviour<GameOption>.Instance.AddGold(script.reward * rewardMultiplier * multi);
                break;
            case RewardType.RUBY:
                SingletonMonoBehaviour<GameOption>.Instance.AddRuby(script.reward * rewardMultiplier * multi);
                break;
        }

        SetValue();
        SingletonMonoBehaviour<EffectMgr>.Instance.LaunchDiaRewardEffect(btn.transform , script.type);

        SingletonMonoBehaviour<QuestMgrUI>.Instance.CheckNotify();
    }

    void CheckBtn()
    {
        // While the quest is incomplete, both claim buttons are disabled and the lock images are
        // shown.
        bool show = value < script.value;
        Array.ForEach(closeImages, c => c.enabled = show);

        btn.enabled = !show;
        adbtn.enabled = !show;
    }

    void SetValue()
    {
        valueStr.text = value + " / " + script.value;
        // Converting to float first avoids integer division, so 5 of 10 fills half the bar.
        bar.fillAmount = Convert.ToSingle(value) / script.value;

        CheckBtn();
    }
}
