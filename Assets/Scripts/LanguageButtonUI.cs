/*
 * Turns a button's string argument, such as "ENGLISH", into a LanguageType and applies it through
 * LanguageMgr.
 */
using UnityEngine;

public class LanguageButtonUI : MonoBehaviour
{
    public void Change(string type)
    {
        LanguageType lType = (LanguageType)System.Enum.Parse(typeof(LanguageType), type);
        SingletonMonoBehaviour<LanguageMgr>.Instance.ChangeType(lType);
    }
}
