using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Quest
{
	public int value;
}

/// <summary>
/// Progress count per QuestType, kept under QUEST_VALUE plus the type's index.
/// </summary>
[System.Serializable]
public class QuestMgr : Singleton<QuestMgr>
{
	public List<Quest> quests = new List<Quest>();

	public void Init()
	{
		quests = new List<Quest>();
		int count = Enum.GetValues(typeof(QuestType)).Length;
		for (int i = 0; i < count; i++)
		{
			Quest quest = new Quest();
			quest.value = PlayerPrefs.GetInt("QUEST_VALUE" + i, 0);
			quests.Add(quest);
		}
	}

	/// <summary>
	/// Writes the in-memory counts to preferences, as the other managers do after a cloud load.
	/// </summary>
	public void Load()
	{
		for (int i = 0; i < quests.Count; i++)
		{
			PlayerPrefs.SetInt("QUEST_VALUE" + i, quests[i].value);
		}
		PlayerPrefs.Save();
	}

	public void Add(QuestType type)
	{
		quests[(int)type].value += 1;
		Load();

		// Lights the quest notifier when the ingame scene is up.
		NotifyMgr notify = UnityEngine.Object.FindObjectOfType<NotifyMgr>();
		if (notify)
		{
			notify.Quest();
		}
	}

	public void Subtract(QuestType type, int value)
	{
		quests[(int)type].value -= value;
		Load();
	}

	public int GetValue(QuestType type)
	{
		return quests[(int)type].value;
	}
}
