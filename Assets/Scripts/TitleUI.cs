/*
 * Shows only the title image for the current language. It reads the saved language or maps the
 * system language the same way LanguageMgr.Init does, then hides every child Image and activates
 * the one at the enum's index.
 */
using UnityEngine;
using UnityEngine.UI;

public class TitleUI : MonoBehaviour {
    Image[] images;
    LanguageType type;
    void Awake()
    {
        // GetComponentsInChildren also returns an Image on this object itself and skips inactive
        // children, so the array order must line up with the LanguageType values.
        this.images = GetComponentsInChildren<Image>();
        string language = PlayerPrefs.GetString("LANGUAGE_TYPE");
        if (!string.IsNullOrEmpty(language))
        {
            this.type = (LanguageType)System.Enum.Parse(typeof(LanguageType), language);
        }
        else
        {
            switch (Application.systemLanguage)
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
        System.Array.ForEach(images, (i) => 
        {
            i.gameObject.SetActive(false);
        });
        images[(int)type].gameObject.SetActive(true);
    }
}
