/*
 * Shows one skill's upgrade card. It loads the saved level from PlayerPrefs under "SKILL_LV" plus
 * the script index, then fills in the name, explanation, mana, effect value and next-level cost. A
 * purchase spends gold, raises and saves the level, reprices the next level and rechecks the cap.
 * It then asks SkillMgrUI to recheck every card's lock, which reads the previous skill's saved
 * level, so the save must come before that call. Language changes rebuild the texts through the
 * OnChangeLanguage event, which is subscribed in Awake and removed in OnDestroy.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.UI;

/// <summary>
/// Skill upgrade card paid with gold, up to level 10.
/// </summary>
public class SkillUI : MonoBehaviour
{
    private SkillScript script;

    public Image image;

    public Text nameStr;

    public Text exStr;

    public Text valueStr;

    public Text mpStr;

    public Button btn;

    /// <summary>
    /// Price of the next level, derived from lv; OnClicked compares the balance against it, so it
    /// must be recomputed whenever lv changes.
    /// </summary>
    private int gold;
    public Text goldStr;

    public GameObject maxObj;

    /// <summary>
    /// Mirrors the saved PlayerPrefs level; OnClicked writes it back after each increment.
    /// </summary>
    private int lv;

    public Text lockStr;
    public GameObject lockObj;

    private void Awake()
    {
        btn.onClick.AddListener(() => OnClicked());
        LanguageMgr.OnChangeLanguage += ChangeLanguage;
    }

    private void OnDestroy()
    {
        LanguageMgr.OnChangeLanguage -= ChangeLanguage;
    }
    
    void ChangeLanguage()
    {
        exStr.text = SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage(script.explain);

        string levelstr = string.Format("<color=#ff0000>LV.{0}</color>", lv);
        nameStr.text = string.Format("{0} {1}", SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage(script.name), levelstr);
        mpStr.text = string.Format("{0} {1}" , SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage("필요 마나") , script.mp);
        
        SetValue();
        CheckLv();
    }

    public void Init(SkillScript _script)
    {
        script = _script;
        
        exStr.text = SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage(script.explain);

        image.sprite = Singleton<ScriptMgr>.Instance.GetSprite(script.image, SpritesType.SKILL);

        // A missing key reads as 0, meaning not yet bought, which also leaves the battle button
        // disabled in IngameSkillUI.Init.
        lv = PlayerPrefs.GetInt("SKILL_LV" + script.index);

        
        string levelstr = string.Format("<color=#ff0000>LV.{0}</color>", lv);
        nameStr.text = string.Format("{0} {1}", SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage(script.name), levelstr);
        mpStr.text = string.Format("{0} {1}" , SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage("필요 마나") , script.mp);
        
        // Cost is gold + gold*lv*multi rounded; gold 100, multi 1.5, lv 2 gives 400.
        gold = script.gold + Convert.ToInt32(script.gold * lv * script.multi);
        goldStr.text = gold.ToCalcValue();

        CheckMax();

        SetValue();
        
        CheckLv();
    }

    void SetValue()
    {
        valueStr.text = string.Empty;
        if (script.skillType == SkillType.ATT)
        {
            // Attack percent grows linearly: att 100, add 10, lv 3 gives 130, shown as "130%".
            float att = script.att + (lv * script.add);
            valueStr.text = string.Format("{0} {1}%",
                SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage("공격력의"), att.ToString("N0"));
        }
        else if(script.skillType == SkillType.SUPPORT)
        {
            // Uses the same coolTime plus lv times addtime formula that IngameSkillUI uses for its
            // cooldown, shown with one decimal.
            float check = script.coolTime + (lv * script.addtime);
            valueStr.text = string.Format("{0} {1}{2}",
                SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage("지속시간"), check.ToString("N1"), SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage("초"));
        }
        else if (script.skillType == SkillType.BUFF)
        {
            // script.buff indexes buffScript directly; a buff value of 20 with add 5 at lv 2 shows
            // 30%.
            BuffScript buff = Singleton<ScriptMgr>.Instance.buffScript[script.buff];
            float check = buff.value + (lv * script.add);
            valueStr.text = string.Format("{0} {1}%",
                SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage("공격력 증가"), check.ToString("N0"));
        }
    }

    /// <summary>
    /// A skill past index 1 stays locked until the skill before it reaches level 3.
    /// </summary>
    public void CheckLv()
    {
        // Resets the lock first, so the cards with index 0 or 1 skip the predecessor check and
        // stay unlocked.
        lockObj.SetActive(false);
        if (script.index > 1)
        {
            // Reads the previous skill's level from PlayerPrefs, not from its card, so that card
            // must have saved first.
            int level = PlayerPrefs.GetInt("SKILL_LV" + (script.index - 1));
            if (level >= Define.MAX_SKILL_LOCK_LV)
            {
                lockObj.SetActive(false);
            }
            else
            {
                lockObj.SetActive(true);
                List<SkillScript> list = Singleton<ScriptMgr>.Instance.GetSkillScript(SkillParts.BASE);
                // The predecessor is found by list position, so it matches the previous skill only
                // when a row's position equals its index.
                SkillScript pre = list[script.index - 1];
                lockStr.text = string.Format("{0} {1}{2}" , SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage(pre.name) , Define.MAX_SKILL_LOCK_LV, SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage("레벨"));
            }
        }
    }

    /// <summary>
    /// Level 10 is the cap here, independent of any script value.
    /// </summary>
    void CheckMax()
    {
        bool show = lv >= Define.MAX_SKILL_LV;
        maxObj.SetActive(show);

        btn.gameObject.SetActive(!show);
    }

    void OnClicked()
    {
        // Checking before spending means a short balance leaves gold, level and texts unchanged.
        if (SingletonMonoBehaviour<GameOption>.Instance.gold < gold)
        {
            return;
        }

        SingletonMonoBehaviour<GameOption>.Instance.AddGold(-gold);

        SingletonMonoBehaviour<AudioMgr>.Instance.EffectPlay("itemGet");
        SingletonMonoBehaviour<EffectMgr>.Instance.Launch(EffDefine.BTN_CLICKED, btn.transform);

        SingletonMonoBehaviour<AudioMgr>.Instance.OnButtonClicked();
        lv++;
        SetValue();

        string levelstr = string.Format("<color=#ff0000>LV.{0}</color>", lv);
        nameStr.text = string.Format("{0} {1}", SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage(script.name), levelstr);
        
        // Saving here, before SkillMgrUI.OnClicked, lets the next card's CheckLv see the new
        // level.
        PlayerPrefs.SetInt("SKILL_LV" + script.index, lv);
        PlayerPrefs.Save();

        // 다음 강화에 필요한 재화 계산
        gold = script.gold + Convert.ToInt32(script.gold * lv * script.multi);
        goldStr.text = gold.ToCalcValue();

        // 최대 레벨이 되면 maxObj을 활성화 해준다.
        CheckMax();

        // Runs CheckLv on every card, this one included.
        SingletonMonoBehaviour<SkillMgrUI>.Instance.OnClicked();

        // The first purchase unlocks the matching battle button, at script index - 1.
        if (lv == 1)
        {
            SingletonMonoBehaviour<IngameSkillMgrUI>.Instance.Active(script.index - 1);
        }
    }
}
