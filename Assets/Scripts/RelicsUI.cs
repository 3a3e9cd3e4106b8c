/*
 * Runs one relic shop entry. Init reads the level from PlayerPrefs, shows the relic dark until it
 * is owned, and fills in the name, text, count and stats. SetValue recomputes the stats, the max
 * state and the ruby price. A click the player can afford spends the price, raises and saves the
 * level, and calls RelicsMgr.Upgrade so the player gains that step.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class RelicsUI : MonoBehaviour
{
    public Image image;
    public Text nameStr;
    public Text valueStr;
    public Text exStr;

    public Text countStr;

    public Text diaStr;

    private RelicsScript script;

    public Button btn;

    private int dia;

    public GameObject maxObj;

    private int lv;

    private int firstdia = 5;
    private float multi = 1.8f;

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
        // Rebuilds the translated texts with the red level tag when the language changes.
        string levelstr = string.Format("<color=#ff0000>LV.{0}</color>", lv);
              
        nameStr.text = string.Format("{0} {1}",SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage(script.name) , levelstr);
        exStr.text = SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage(script.ex);
        SetValue();
    }

    void OnClicked()
    {
        // With too few rubies nothing happens and no message is shown.
        if (SingletonMonoBehaviour<GameOption>.Instance.ruby < dia)
        {
            return;
        }

        SingletonMonoBehaviour<GameOption>.Instance.AddRuby(-dia);
        SingletonMonoBehaviour<AudioMgr>.Instance.EffectPlay("itemGet");

        image.color = Color.white;

        ++lv;

        SetValue();
        string levelstr = string.Format("<color=#ff0000>LV.{0}</color>", lv);
        nameStr.text = string.Format("{0} {1}", SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage(script.name) , levelstr);

        PlayerPrefs.SetInt("RELICE_LV" + script.index, lv);
        PlayerPrefs.Save();

        // Upgrade raises RelicsMgr's own copy of the level and applies the new step's stats to the
        // player.
        Singleton<RelicsMgr>.Instance.Upgrade(script.index);

        SingletonMonoBehaviour<UImgr>.Instance.ShowGetChaReward(image.sprite , string.Empty);
    }

    /// <summary>
    /// Each stat in the list takes its own line of the label.
    /// </summary>
    void SetValue()
    {
        valueStr.text = string.Empty;
        for (int i = 0; i < script.list.Count; i++)
        {
            var item = script.list[i];

            var abilityName = SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage(Util.GetAbilityName(item.type));
            // Uses the same formula as RelicsMgr.GetValue: value times level, which is 0 at level
            // 0.
            float newab = item.value + ((lv - 1) * item.value);
            valueStr.text += (i > 0 ? "\n" : "") + string.Format("{0} : {1}{2}{3}", abilityName, Util.GetAbilityPrefix(item.type), newab , SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage(Util.GetAbilitySuffix(item.type)));
        }

        CheckMax();

        // Sets the price of the next level: 5 at level 0, 14 at level 1, 23 at level 2 and 32 at
        // level 3. Convert.ToInt32 rounds to the nearest whole number.
        dia = Convert.ToInt32(firstdia + firstdia * lv * multi);
        diaStr.text = dia.ToString();
    }

    public void Init(RelicsScript _script)
    {
        script = _script;

        image.sprite = Singleton<ScriptMgr>.Instance.GetSprite(script.image, SpritesType.RELICS);

        lv = PlayerPrefs.GetInt("RELICE_LV" + script.index);

        string levelstr = string.Format("<color=#ff0000>LV.{0}</color>", lv);
        nameStr.text = string.Format("{0} {1}" , SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage(script.name), levelstr);

        exStr.text = SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage(script.ex);
        image.color = lv > 0 ? Color.white : Color.black;

        countStr.text = string.Format("{0} / {1}", lv, script.max);

        SetValue();
    }

    void CheckMax()
    {
        // At max level the buy button is hidden and the max marker is shown.
        bool show = lv >= script.max;
        maxObj.SetActive(show);

        btn.gameObject.SetActive(!show);
    }

    /// <summary>
    /// Refreshes the count and brightens the image without changing the level.
    /// </summary>
    public void Add()
    {
        countStr.text = string.Format("{0} / {1}", lv, script.max);
        image.color = Color.white;
    }
}
