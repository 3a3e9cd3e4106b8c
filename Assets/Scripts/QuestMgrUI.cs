/*
 * Builds one quest row per quest script and keeps the rows in step with QuestMgr's values, matched
 * by index. CheckValueNotify pushes the values and then updates the quest notification.
 * CheckNotify on its own shows the notification when any row is complete and stops it otherwise.
 */
using System.Collections.Generic;
using UnityEngine;

public class QuestMgrUI : SingletonMonoBehaviour<QuestMgrUI>
{
    public Transform parent;

    List<QuestUI> uis = new List<QuestUI>();
    
	public void Init()
    {
        List<QuestScript> listQuestScript = Singleton<ScriptMgr>.Instance.questScript;

        for (int i = 0; i < listQuestScript.Count; i++)
        {
            GameObject obj = SingletonMonoBehaviour<Resource>.Instance.Instantiate("UI/QuestBtn");
            obj.transform.SetParent(parent, false);

            QuestUI ui = obj.GetComponent<QuestUI>();
            // The row later casts index i to QuestType, so the quest scripts have to follow that
            // enum's order.
            ui.Init(i, listQuestScript[i]);
            uis.Add(ui);
        }
    }

    public void CheckValueNotify()
    {
        List<Quest> quests = Singleton<QuestMgr>.Instance.quests;

        int count = Singleton<ScriptMgr>.Instance.questScript.Count;
        // Assumes QuestMgr.quests holds at least as many entries as there are quest scripts.
        for (int i = 0; i < count; i++)
        {
            uis[i].Set(quests[i].value);
        }
        CheckNotify();
    }

    public void CheckNotify()
    {
        if (uis.Exists(u => u.IsComplete()))
        {
            SingletonMonoBehaviour<NotifyMgr>.Instance.Active(NotifyType.QUEST);
        }
        else
        {
            SingletonMonoBehaviour<NotifyMgr>.Instance.Stop(NotifyType.QUEST);
        }
    }

    private void OnEnable()
    {
        // Refreshes the rows when shown without touching the notification.
        List<Quest> quests = Singleton<QuestMgr>.Instance.quests;

        int count = Singleton<ScriptMgr>.Instance.questScript.Count;
        for (int i = 0; i < count; i++)
        {
            uis[i].Set(quests[i].value);
        }
    }
}
