/*
 * Builds one skill upgrade button per base skill, skipping the first entry as the in-battle skill
 * bar does. On click, it asks every button to recheck its level.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkillMgrUI : SingletonMonoBehaviour<SkillMgrUI>
{
    public Transform parent;

    List<SkillUI> uis = new List<SkillUI>();

    private void Awake()
    {
        List<SkillScript> script = Singleton<ScriptMgr>.Instance.GetSkillScript(SkillParts.BASE);
        for (int i = 1; i < script.Count; i++)
        {
            GameObject obj = SingletonMonoBehaviour<Resource>.Instance.Instantiate("UI/SkillBtn");
            obj.transform.SetParent(parent, false);

            SkillUI ui = obj.GetComponent<SkillUI>();
            ui.Init(script[i]);
            uis.Add(ui);
        }
    }
    
    public void OnClicked()
    {
        uis.ForEach(u =>
        {
            u.CheckLv();
        });
    }
}
