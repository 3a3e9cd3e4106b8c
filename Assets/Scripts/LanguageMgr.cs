/*
 * Holds the current display language and translates text by looking up Korean source strings. Init
 * picks the language, builds two lookup tables from ScriptMgr's language scripts and applies the
 * choice. ChangeType saves the choice to PlayerPrefs and raises the static OnChangeLanguage event,
 * and UI components handle that event by calling GetLanguage or GetLanguageArrow again.
 */
using UnityEngine;
using System.Collections.Generic;

public class LanguageMgr : SingletonMonoBehaviour<LanguageMgr>
{
    void Awake()
    {
        DontDestroyOnLoad(this);
        // An empty handler keeps the event non-null, so ChangeType can raise it without a null
        // check.
        OnChangeLanguage = delegate()
        {
            return;
        };
    }
    public LanguageType type;
    Dictionary<string, LanguageScript> languageMap = new Dictionary<string, LanguageScript>();
    Dictionary<string, LanguageScript> languageArrowMap = new Dictionary<string, LanguageScript>();
    public delegate void OnChangeType();
    public static event OnChangeType OnChangeLanguage;
    public void Clear()
    {
        // Replacing the handler drops every subscriber, including any LocalizingText that is still
        // alive.
        OnChangeLanguage = delegate()
        {
            return;
        };
    }
    public void Init()
    {
        string language = PlayerPrefs.GetString("LANGUAGE_TYPE");
        if(!string.IsNullOrEmpty(language))
        {
            // Enum.Parse throws ArgumentException if the saved string is not a LanguageType name.
            type = (LanguageType)System.Enum.Parse(typeof(LanguageType), language);
        }
        else
        {
            // With no saved choice, Korean, English and Japanese devices map to their own
            // language, and any other system language falls back to KOREAN.
            switch(Application.systemLanguage)
            {
                case SystemLanguage.Korean:
                    type = LanguageType.KOREAN;
                    break;
                case SystemLanguage.English:
                    type = LanguageType.ENGLISH;
                    break;
                case SystemLanguage.Japanese:
                    type = LanguageType.JAPANESE;
                    break;
                default:
                    type = LanguageType.KOREAN;
                    break;
            }
        }
        this.languageMap.Clear();
        List<LanguageScript> list = ScriptMgr.Instance.LanguageScript;
        for(int i = 0; i < list.Count; i++)
        {
            // Entries are keyed by their Korean text, and when two rows share that text the first
            // row wins.
            if(!languageMap.ContainsKey(list[i].korean))
            {
                languageMap.Add(list[i].korean, list[i]);
            }
        }
        this.languageArrowMap.Clear();
        list = ScriptMgr.Instance.LanguageArrowScript;
        for(int i = 0; i < list.Count; i++)
        {
            if(!languageArrowMap.ContainsKey(list[i].korean))
            {
                languageArrowMap.Add(list[i].korean, list[i]);
            }
        }
        // Applying the type here also writes it back to PlayerPrefs and notifies every subscriber.
        ChangeType(this.type);
    }
	public void ChangeType(LanguageType _type)
	{
		type = _type;
        PlayerPrefs.SetString("LANGUAGE_TYPE", this.type.ToString());
        PlayerPrefs.Save();
        OnChangeLanguage();
	}
    public string GetLanguageArrow(string key)
    {
        // Unknown keys come back unchanged, so untranslated text still shows in its Korean form.
        if(!this.languageArrowMap.ContainsKey(key))
        {
            return key;
        }

        switch(type)
        {
            case LanguageType.KOREAN:
                return this.languageArrowMap[key].korean;
            case LanguageType.ENGLISH:
                return this.languageArrowMap[key].english;
            case LanguageType.JAPANESE:
                return this.languageArrowMap[key].japanese;
        }
        // This line is reached only for a type outside the three handled ones.
        return key;
    }
	public string GetLanguage(string key)
    {
        if(!this.languageMap.ContainsKey(key))
        {
            return key;
        }

        switch(type)
        {
            case LanguageType.KOREAN:
                return this.languageMap[key].korean;
            case LanguageType.ENGLISH:
                return this.languageMap[key].english;
            case LanguageType.JAPANESE:
                return this.languageMap[key].japanese;
        }
        return key;
    }
}
