/*
 * On Awake, creates one gift button from the prefab for each entry in the script manager's gift
 * list, parents it under parent and initializes it with that entry.
 */
using System.Collections.Generic;
using UnityEngine;

public class DiaGiftMgrUI : MonoBehaviour
{
    public Transform parent;
    private void Awake()
    {
        List<DiaGiftScript> list = Singleton<ScriptMgr>.Instance.DiaGiftScript;

        for (int i = 0; i < list.Count; i++)
        {
            GameObject go = SingletonMonoBehaviour<Resource>.Instance.Instantiate("UI/DiaGiftBtn");
            go.transform.SetParent(parent, false);
            DiaGiftUI ui = go.GetComponent<DiaGiftUI>();
            ui.Init(list[i]);
        }
    }
}
