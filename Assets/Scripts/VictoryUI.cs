/*
 * Shows the win count followed by a translated suffix. Its button returns to normal mode at the
 * stage saved in prevStage and reloads the ingame scene, the same exit as the defeat screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class VictoryUI : MonoBehaviour
{
    public Button btn;

    public Text victoryStr;
    
    void Awake()
    {
        btn.onClick.AddListener(() => OnClicked());
    }

    public void Set(int win)
    {
        victoryStr.text = win + SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage("승");
    }

    void OnClicked()
    {
        SingletonMonoBehaviour<AudioMgr>.Instance.OnButtonClicked();
        SingletonMonoBehaviour<GameOption>.Instance.mode = GameModeType.NORMAL;
        SingletonMonoBehaviour<GameOption>.Instance.SetStage(SingletonMonoBehaviour<GameOption>.Instance.prevStage);
        SingletonMonoBehaviour<Main>.Instance.LoadingScene("ingame");
    }
}
