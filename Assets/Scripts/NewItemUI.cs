/*
 * Shows one new item's sprite, name and value. Set fills them, and a language-change event
 * retranslates the name for as long as the object exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewItemUI : MonoBehaviour
{
    public Image image;
    public Text nameStr;
    public Text valueStr;

    private void Awake()
    {
        // Removed again in OnDestroy, so the static event no longer calls a destroyed object.
        LanguageMgr.OnChangeLanguage += ChangeLanguage;
    }

    private void OnDestroy()
    {
        LanguageMgr.OnChangeLanguage -= ChangeLanguage;
    }

    void ChangeLanguage()
    {
        // Retranslates from the displayed text itself, since _name is not kept.
        nameStr.text = SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguageArrow(nameStr.text);
    }

    public void Set(Sprite s,string _name,string _value)
    {
        image.sprite = s;
        nameStr.text = SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguageArrow(_name);
        // The value is shown as given, with no translation.
        valueStr.text = _value;
    }
}
