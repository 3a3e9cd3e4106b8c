/*
 * When the object wakes, creates one relic button under parent for each relic script and
 * initializes it with that script.
 */
using System.Collections.Generic;
using UnityEngine;

public class RelicsMgrUI : SingletonMonoBehaviour<RelicsMgrUI>
{
    public Transform parent;

    /// <summary>
    /// Kept in relic script order.
    /// </summary>
    List<RelicsUI> uis = new List<RelicsUI>();

    private void Awake()
    {
        List<RelicsScript> script = Singleton<ScriptMgr>.Instance.RelicsScript;
        for (int i = 0; i < script.Count; i++)
        {
            GameObject obj = SingletonMonoBehaviour<Resource>.Instance.Instantiate("UI/RelicsBtn");
            obj.transform.SetParent(parent, false);

            RelicsUI ui = obj.GetComponent<RelicsUI>();
            ui.Init(script[i]);
            uis.Add(ui);
        }
    }
}
