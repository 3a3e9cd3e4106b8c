/*
 * Draws one row of the stat upgrade list. Init binds a StatScript and draws it, and SetValue
 * derives level, cost and ability text from the level stored in PlayerPrefs. A click spends gold,
 * asks StatMgr to upgrade and redraws. A static language event, removed on destroy, re-translates
 * the name and description.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class StatUI : MonoBehaviour
{
    public Image image;
    public Text nameStr;
    public Text exStr;
    public Text valusStr;
    public Text lvStr;
    public Text goldStr;
    public Button btn;
    StatScript script;

    public GameObject maxObj;
    int lv;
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
    void ChangeLanguage()
    {
        // Init must have set script before the first language change arrives.
        nameStr.text = LanguageMgr.Instance.GetLanguage(script.name);
        exStr.text = LanguageMgr.Instance.GetLanguage(script.ex);
        SetValue();
    }
    public void Init(StatScript _script)
    {
        script = _script;
        image.sprite = ScriptMgr.Instance.GetSprite(script.image, SpritesType.STAT);
        nameStr.text = LanguageMgr.Instance.GetLanguage(script.name);
        exStr.text = LanguageMgr.Instance.GetLanguage(script.ex);
        SetValue();
    }
    void SetValue()
    {
        // The level is re-read from storage on every redraw, so the row shows the value stored
        // under this stat's key.
        lv = PlayerPrefs.GetInt("STAT_LV" + script.index);
        lvStr.text = string.Format("LV.{0}", lv);
        // Cost grows linearly with level: gold 100 and multi 0.5 at level 3 give 100 + 150 = 250.
        gold = script.gold + System.Convert.ToInt32(script.gold * lv * script.multi);
        goldStr.text = gold.ToCalcValue();

        valusStr.text = string.Empty;
        for (int i = 0; i < script.list.Count; ++i)
        {
            AbilityScript info = script.list[i];

            // Each ability scales with level, so value 5 plus add 2 at level 3 shows 11.
            float value = info.value + (lv * info.add);
            if (i > 0)
                valusStr.text += ", ";
            string suf = Util.GetAbilitySuffix(info.type);
            valusStr.text += string.Format("{0}{1}{2}", Util.GetAbilityPrefix(info.type),
                                                        value, 
                                                        LanguageMgr.Instance.GetLanguage(suf));
        }
        CheckMax();
    }
    void OnClicked()
    {
        // Nothing changes when the gold cannot be spent.
        if (!Util.UseGoldRewardType(gold, RewardType.GOLD))
            return;
        lv++;
        StatMgr.Instance.Upgrade(script.index);
        SetValue();
        AudioMgr.Instance.EffectPlay("itemGet");
        EffectMgr.Instance.Launch(EffDefine.BTN_CLICKED, btn.transform);
    }
    public void CheckMax()
    {
        bool isCheck = (lv >= script.max);
        maxObj.SetActive(isCheck);
        btn.gameObject.SetActive(!isCheck);
    }
}
