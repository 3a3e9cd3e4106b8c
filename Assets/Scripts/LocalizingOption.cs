/*
 * Lets a Dropdown switch the game language. The selected index is cast straight to LanguageType,
 * so the option order must follow the enum's values.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizingOption : MonoBehaviour
{
    [SerializeField]
    bool isDropdown;
    Dropdown dropdown;
    void Awake()
    {
        if (isDropdown)
        {
            dropdown = this.GetComponent<Dropdown>();
            this.dropdown.onValueChanged.AddListener(delegate(int v) {OnLanguageChanged(v);});
        }
    }
    public void OnLanguageChanged(int value)
    {
        SingletonMonoBehaviour<LanguageMgr>.Instance.ChangeType((LanguageType)value);
    }
}
