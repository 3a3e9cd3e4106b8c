using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One gift row: the button opens the gift's page and pays its dia the first time only, marked
/// under DIA_GIFT plus the gift's index.
/// </summary>
public class DiaGiftUI : MonoBehaviour
{
    public Text exStr;
    public Text diaStr;
    public Button btn;

    DiaGiftScript script;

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
        exStr.text = SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage(script.ex);
    }

    public void Init(DiaGiftScript _script)
    {
        script = _script;
        ChangeLanguage();
        diaStr.text = script.dia.ToString();
    }

    void OnClicked()
    {
        Application.OpenURL(script.url);

        string key = "DIA_GIFT" + script.index;
        if (!string.IsNullOrEmpty(PlayerPrefs.GetString(key)))
        {
            return;
        }

        PlayerPrefs.SetString(key, "COMPLETE");
        SingletonMonoBehaviour<GameOption>.Instance.AddDia(script.dia);
        SingletonMonoBehaviour<AudioMgr>.Instance.EffectPlay("coin");
    }
}
