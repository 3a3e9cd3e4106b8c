/*
 * Keeps a Text component translated. The text set in the editor is kept as the lookup key and is
 * translated again on Awake, on every enable and whenever LanguageMgr raises OnChangeLanguage.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizingText : MonoBehaviour
{
    Text str;
    string original;
    void Awake()
    {
        str = this.GetComponent<Text>();
        original = str.text;
        str.text = SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage(original);
        LanguageMgr.OnChangeLanguage += new LanguageMgr.OnChangeType(ChangeLanguage);
    }
    void OnDestroy()
    {
        // A new delegate for the same method compares equal, so this removes the subscription
        // added in Awake.
        LanguageMgr.OnChangeLanguage -= new LanguageMgr.OnChangeType(ChangeLanguage);
    }
    void OnEnable()
    {
        str.text = SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage(original);
    }
    void ChangeLanguage()
    {
        str.text = SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage(original);
    }
}
