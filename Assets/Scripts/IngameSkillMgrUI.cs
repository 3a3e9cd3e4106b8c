/*
 * Holds the in-battle skill buttons and routes area skills. A button hands its skill and slot here
 * through Set, and the next touch on the screen fires that skill through Use.
 */
using System.Collections.Generic;
using UnityEngine;

public class IngameSkillMgrUI : SingletonMonoBehaviour<IngameSkillMgrUI>
{
    public SkillScript currskill;

    private int id;

    List<IngameSkillUI> uis = new List<IngameSkillUI>();

    private void Awake()
    {
        List<SkillScript> script = Singleton<ScriptMgr>.Instance.GetSkillScript(SkillParts.BASE);
        // The loop starts at 1, so the first base skill gets no button; slot i-1 keeps each uis
        // index equal to the id the button is given.
        for (int i = 1; i < script.Count; i++)
        {
            GameObject obj = SingletonMonoBehaviour<Resource>.Instance.Instantiate("UI/IngameSkillBtn");
            obj.transform.SetParent(transform, false);

            IngameSkillUI ui = obj.GetComponent<IngameSkillUI>();
            ui.Init(script[i] , i-1);
            uis.Add(ui);
        }
    }

    void Update()
    {
        // An area skill waits for the player's tap on the field.
        if (currskill != null && Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
            Use();
    }

    public void Active(int index)
    {
        uis[index].Active();
    }

    /// <summary>
    /// Indexes uis by the enum value, so IngameSkillType has to follow the same order as the
    /// buttons.
    /// </summary>
    public bool IsActive(IngameSkillType type)
    {
        return uis[(int) type].IsActive();
    }

    public SkillScript GetSkill(IngameSkillType type)
    {
        return uis[(int) type].GetSkill();
    }

    public void Set(SkillScript _skill , int _id)
    {
        currskill = _skill;
        id = _id;
    }

    public void Use()
    {
        uis[id].Use();
        // Clearing the skill here makes a pending area skill fire only once.
        currskill = null;
    }
}
