/*
 * Builds one button per arrow script entry under parent and keeps them in index order, so uis[i]
 * matches ArrowScript[i] and the PlayerPrefs key ARROW_GET plus i. Renew runs on each enable and
 * can be called from outside. It re-reads each ownership flag, refreshes the held-count text, then
 * has every button run Check.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ArrowMgrUI : SingletonMonoBehaviour<ArrowMgrUI>
{
    public Transform parent;
    public Text invenCountStr;

    List<ArrowUI> uis = new List<ArrowUI>();

    void Awake()
    {
        var list = Singleton<ScriptMgr>.Instance.ArrowScript;
        for (int i = 0; i < list.Count; i++)
        {
            var g = Resource.Instance.Instantiate("UI/ArrowBtn");
            g.transform.SetParent(parent, false);
            var arrowUI = g.GetComponent<ArrowUI>();
            arrowUI.Init(list[i]);
            uis.Add(arrowUI);

            // A missing key falls back to "false", so an arrow never recorded as obtained starts
            // hidden.
            arrowUI.gameObject.SetActive(Convert.ToBoolean(PlayerPrefs.GetString("ARROW_GET" + i, "false")));
        }
    }

    private void OnEnable()
    {
        Renew();
    }

    public void OnActiveBtn(int index)
    {
        uis[index].OnActiveBtn();
    }

    public void Renew()
    {
        for (int i = 0; i < uis.Count; i++)
        {
            var ui = uis[i];
            ui.gameObject.SetActive(Convert.ToBoolean(PlayerPrefs.GetString("ARROW_GET" + i, "false")));
        }

        Set();

        uis.ForEach(u => u.Check());
    }

    // 보유 개수 갱신
    void Set()
    {
       // The denominator is the INVEN_COUNT upgrade value converted to an integer; the numerator
       // is the current inventory count.
       var currUpgradeVal = Convert.ToInt32(Singleton<UpgradeMgr>.Instance.GetValue(UpgradeType.INVEN_COUNT));        
        invenCountStr.text = string.Format("{0}/{1}", Singleton<InvenMgr>.Instance.CurrInven(), currUpgradeVal);
    }
}
