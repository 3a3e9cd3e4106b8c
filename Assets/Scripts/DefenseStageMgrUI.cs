using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds a stage button for each defense stage, as BossStageMgrUI does for the bosses, and
/// rechecks their state each time the list is shown.
/// </summary>
public class DefenseStageMgrUI : SingletonMonoBehaviour<DefenseStageMgrUI>
{
    public Transform parent;

    List<BossUI> list = new List<BossUI>();

    private void Awake()
    {
        List<StageScript> script = Singleton<ScriptMgr>.Instance.defenseStageScript;
        for (int i = 0; i < script.Count; i++)
        {
            GameObject obj = SingletonMonoBehaviour<Resource>.Instance.Instantiate("UI/BossBtn");
            obj.transform.SetParent(parent, false);

            BossUI ui = obj.GetComponent<BossUI>();
            ui.mode = GameModeType.DEFENSE;
            ui.Init(script[i]);
            list.Add(ui);
        }
    }

    void OnEnable()
    {
        Check();
    }

    public void Check()
    {
        list.ForEach(l => l.Check());
    }

    public void ActiveBtn(bool active)
    {
        list.ForEach(l => l.ActiveBtn(active));
    }
}
