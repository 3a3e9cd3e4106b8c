using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The buff panel: one "UI/BuffBtn" button per buff row, in row order.
/// </summary>
public class BuffMgrUI : BaseBuffMgrUI
{
    private void Awake()
    {
        Init();
    }

    public override void Init()
    {
        List<BuffScript> list = Singleton<ScriptMgr>.Instance.buffScript;
        for (int i = 0; i < list.Count; i++)
        {
            GameObject go = SingletonMonoBehaviour<Resource>.Instance.Instantiate("UI/BuffBtn");
            go.transform.SetParent(transform, false);
            BuffUI ui = go.GetComponent<BuffUI>();
            ui.Init(list[i]);
            buffList.Add(ui);
        }
    }
}
