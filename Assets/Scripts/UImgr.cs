/*
 * Each Show and Set method switches its panel's object on before handing it the content, so a
 * panel left closed in the scene opens already filled; the other methods drive the boss bar, the
 * user panels, the gold reward effect and the screen fade.
 */
using UnityEngine;

/// <summary>
/// The ingame HUD: hands each call on to its panel.
/// </summary>
public class UImgr : SingletonMonoBehaviour<UImgr>
{
    public Transform canvas;
    public Transform popPosition;
    public Transform goldDest;
    public Transform rubyDest;
    public Transform emeraldDest;
    public Transform diaDest;

    public ExTextUI exText;
    public NewItemUI newItem;
    public NewItemUI chaReward;
    public GetRankRewardUI rankReward;
    public ResultUIReward result;
    public MySliderControl bossHpbar;
    public GameObject[] userPanel;
    public SceneFadeInOut fade;

    public void ShowEx(string s)
    {
        exText.gameObject.SetActive(true);
        exText.Set(s);
    }

    public void ShowNewItem(Sprite sprite, string title, string ex)
    {
        newItem.gameObject.SetActive(true);
        newItem.Set(sprite, title, ex);
    }

    public void ShowGetChaReward(Sprite sprite, string s)
    {
        chaReward.gameObject.SetActive(true);
        // The reward popup reuses NewItemUI, with an empty description.
        chaReward.Set(sprite, s, string.Empty);
    }

    public void ShowGetRankReward(int reward, int ranking)
    {
        rankReward.gameObject.SetActive(true);
        rankReward.Set(reward, ranking);
    }

    /// <summary>
    /// The result panel credits what it shows.
    /// </summary>
    public void SetReward(int gold, int ruby, int emerald, int dia)
    {
        result.gameObject.SetActive(true);
        result.Set(gold, ruby, emerald, dia);
    }

    public void SetBossHpbar(float rate)
    {
        bossHpbar.Set(rate);
    }

    public void ActiveBossHpbar(bool active)
    {
        bossHpbar.gameObject.SetActive(active);
        // Switching the bar on starts it full, so a new boss never shows the rate left from the
        // last one.
        if (active)
        {
            bossHpbar.Set(1f);
        }
    }

    public void ActiveUserPanel(int index)
    {
        // Activates only the panel at index and closes the rest; an index outside the array closes
        // them all.
        for (int i = 0; i < userPanel.Length; i++)
        {
            userPanel[i].SetActive(i == index);
        }
    }

    public void GetGold()
    {
        SingletonMonoBehaviour<EffectMgr>.Instance.LaunchDiaRewardEffect(popPosition, RewardType.GOLD);
    }

    public void FadeIn(System.Action func, float time)
    {
        // The fade object is activated before each fade so that a fade can start even when the
        // object was left inactive.
        fade.gameObject.SetActive(true);
        fade.FadeIn(func, time);
    }

    public void FadeOut(System.Action func, float time)
    {
        fade.gameObject.SetActive(true);
        fade.FadeOut(func, time);
    }
}
