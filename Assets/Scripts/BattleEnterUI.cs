/*
 * Shows remaining battle entries out of Define.MAX_BATTLE_ENTER. A click spends one entry, stores
 * the current stage as prevStage, sets the mode to BATTLE and loads the battle scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleEnterUI : MonoBehaviour
{
    public Text winStr;
    public Text countStr;
    public Button btn;

    private void Awake()
    {
        btn.onClick.AddListener(() =>
        {
            OnClicked();
        });
    }

    private void OnEnable()
    {
        Check();
    }

    void Check()
    {
        int enter = GameOption.Instance.battleEnter;
        countStr.text = string.Format("{0} / {1}", enter, Define.MAX_BATTLE_ENTER);      
    }

    void OnClicked()
    {
        var enter = GameOption.Instance.battleEnter;
        // With no entries left the click does nothing, and no click sound plays.
        if (enter <= 0) return;
        GameOption.Instance.AddBattleEnter(-1);
        Check();

        AudioMgr.Instance.OnButtonClicked();
        GameOption.Instance.prevStage = GameOption.Instance.stage;
        GameOption.Instance.mode = GameModeType.BATTLE;
        Main.Instance.LoadingScene("battle");
    }
}
