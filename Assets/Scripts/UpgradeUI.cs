/*
 * Draws one row of the upgrade list. Init shows icon, name, level, effect and cost from an
 * UpgradeScript and the level held by UpgradeMgr. A click spends the script's reward currency,
 * raises the level through UpgradeMgr, redraws and refreshes the panel the upgrade affects. A
 * static language event, removed on destroy, re-translates the name and effect.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeUI : MonoBehaviour
{
    public Image image;
    public Text nameStr;
    public Text valusStr;
    public Text lvStr;
    public Button btn;
    UpgradeScript script;

    public GameObject maxObj;
    int lv;
    public Image rewardIamge;
    public Text goldStr;
    int gold;
    // Use this for initialization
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
    /// <summary>
    /// Requires Init to have run; level and cost text need no translation and are left unchanged.
    /// </summary>
    void ChangeLanguage()
    {
        nameStr.text = LanguageMgr.Instance.GetLanguage(script.name);
        // The effect grows linearly: first 1 and value 0.5 at level 4 give 3, shown as "3.0" plus
        // the suffix.
        float value = script.first + script.value * lv;

        string suffix = Util.GetUpgradeSuffix((UpgradeType)script.index);
        valusStr.text = string.Format("{0}{1}",
                    value.ToString("N1"), LanguageMgr.Instance.GetLanguage(suffix));
    }
    public void Init(UpgradeScript _script)
    {
        script = _script;
        image.sprite = ScriptMgr.Instance.GetSprite(script.image, SpritesType.UPGRADE);
        nameStr.text = LanguageMgr.Instance.GetLanguage(script.name);
        lv = UpgradeMgr.Instance.GetLv((UpgradeType)script.index);
        lvStr.text = string.Format("LV.{0}", lv);
        float value = script.first + script.value * lv;

        string suffix = Util.GetUpgradeSuffix((UpgradeType)script.index);
        valusStr.text = string.Format("{0}{1}", 
                    value.ToString("N1"), LanguageMgr.Instance.GetLanguage(suffix));

        CheckMax();
        // Cost example: gold 100 and multi 0.5 at level 3 give 100 + 150 = 250; Convert.ToInt32
        // rounds fractions to the nearest integer, ties to even.
        gold = script.gold + System.Convert.ToInt32(script.gold * lv * script.multi);
        goldStr.text = gold.ToCalcValue();
        rewardIamge.sprite = Util.GetRewardImage(script.reward);
    }
    public void OnActiveBtn()
    {
        // Only the Button component is enabled; CheckMax may still keep its GameObject hidden.
        btn.enabled = true;
    } 
    void OnClicked()
    {
        // The purchase stops with no change when the cost cannot be paid.
        if (!Util.UseGoldRewardType(gold, script.reward))
            return;
        AudioMgr.Instance.EffectPlay("itemGet");
        EffectMgr.Instance.Launch(EffDefine.BTN_CLICKED, btn.transform);

        // The local level is raised first, because the effect and the next cost are recomputed
        // from it.
        lv++;
        lvStr.text = string.Format("LV.{0}", lv);

        UpgradeMgr.Instance.Upgrade(script.index);
        float value = script.first + script.value * lv;
        string suffix = Util.GetUpgradeSuffix((UpgradeType)script.index);
        valusStr.text = string.Format("{0}{1}",
                    value.ToString("N1"), LanguageMgr.Instance.GetLanguage(suffix));

        CheckMax();
        gold = script.gold + System.Convert.ToInt32(script.gold * lv * script.multi);
        goldStr.text = gold.ToCalcValue();

        // Upgrades to crafting, inventory or automation tell those panels to refresh so they
        // reflect the new level.
        switch ((UpgradeType)script.index)
        {
            case UpgradeType.MAKE_COUNT:
            case UpgradeType.MAKE_TIME:
                InvenMakeUI.Instance.Renew();
                break;
            case UpgradeType.INVEN_COUNT:
                ArrowMgrUI.Instance.Renew();
                break;
            case UpgradeType.AUTO_MAKE:
                AutoMakeMgrUI.Instance.Active();
                break;
            case UpgradeType.AUTO_MERGE:
                AutoMergeMgrUI.Instance.Active();
                break;
        }
        // Buying the first upgrade advances the tutorial.
        if (script.index == 0)
        {
            TutoMgr.Instance.Next();
        }
    }
    void CheckMax()
    {
        bool isCheck = (lv >= script.max);
        maxObj.SetActive(isCheck);
        btn.gameObject.SetActive(!isCheck);
    }
}
