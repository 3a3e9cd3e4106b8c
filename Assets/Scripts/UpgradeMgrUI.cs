/*
 * Builds the upgrade list in Awake, one UpgradeBtn prefab per upgrade script under parent. The UIs
 * are kept in script order, so OnActiveBtn(index) reaches the matching row.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class UpgradeMgrUI : SingletonMonoBehaviour<UpgradeMgrUI>
{
    public Transform parent;
    List<UpgradeUI> uis = new List<UpgradeUI>();
    private void Awake()
    {
        List<UpgradeScript> scripts = ScriptMgr.Instance.UpgradeScript;
        for (int i = 0; i < scripts.Count; ++i)
        {
            GameObject obj = Resource.Instance.Instantiate("UI/UpgradeBtn");
            // false keeps the prefab's local layout instead of its world position.
            obj.transform.SetParent(parent, false);
            UpgradeUI ui = obj.GetComponent<UpgradeUI>();
            ui.Init(scripts[i]);
            uis.Add(ui);
        }
    }
    public void OnActiveBtn(int index)
    {
        uis[index].OnActiveBtn();
    }
}
