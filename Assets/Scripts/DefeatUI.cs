/*
 * On click, plays the button sound and switches the game back to normal mode. It then restores the
 * stage saved in prevStage and reloads the ingame scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class DefeatUI : MonoBehaviour
{
    public Button btn;
    private void Awake()
    {
        btn.onClick.AddListener(() => OnClicked());
    }

    void OnClicked()
    {
        SingletonMonoBehaviour<AudioMgr>.Instance.OnButtonClicked();
        SingletonMonoBehaviour<GameOption>.Instance.mode = GameModeType.NORMAL;
        int prevstage = SingletonMonoBehaviour<GameOption>.Instance.prevStage;
        SingletonMonoBehaviour<GameOption>.Instance.SetStage(prevstage);
        SingletonMonoBehaviour<Main>.Instance.LoadingScene("ingame");
    }
}
