/*
 * Builds one boss button under parent for each boss stage script when the object wakes. After that
 * it passes calls on to every button: each time the object is enabled the buttons re-run their
 * checks, and ActiveBtn switches them all on or off together.
 */
using System.Collections.Generic;
using UnityEngine;

public class BossStageMgrUI : SingletonMonoBehaviour<BossStageMgrUI>
{
    public Transform parent;

    /// <summary>
    /// Holds the buttons in the same order as the boss stage scripts.
    /// </summary>
    List<BossUI> list = new List<BossUI>();

    private void Awake()
    {
        List<StageScript> script = Singleton<ScriptMgr>.Instance.bossStageScript;
        for (int i = 0; i < script.Count; i++)
        {
            GameObject obj = SingletonMonoBehaviour<Resource>.Instance.Instantiate("UI/BossBtn");
            obj.transform.SetParent(parent, false);

            BossUI ui = obj.GetComponent<BossUI>();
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
        list.ForEach(l=>
        {
            l.Check();
        });
    }

    public void ActiveBtn(bool active)
    {
        list.ForEach(l =>
        {
            l.ActiveBtn(active);
        });
    }
}
