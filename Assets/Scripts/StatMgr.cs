/*
 * Holds the player's level for each stat, indexed the same way as ScriptMgr.StatScript, and stores
 * the levels in PlayerPrefs under "STAT_LV" plus the index. Init must run before the other methods
 * because it sizes stats and fills it from the saved levels. A stat's value is its first ability's
 * base value plus the level times that ability's per-level add. EquipApply applies these values to
 * a character, and Upgrade raises one level, saves it and adds one step to the current player.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class StatInfo
{
	public int index;

	public int lv;

	/// <summary>
	/// An index of -1 marks an empty entry, and Reset returns to that state.
	/// </summary>
	public StatInfo()
	{
		index = -1;
	}

	/// <summary>
	/// Copies only the index and level from the relic entry.
	/// </summary>
	public StatInfo(RelicsInfo source)
	{
		this.index = source.index;
		this.lv = source.lv;
	}

	public void Reset()
	{
		index = -1;
	}
}

[System.Serializable]
public class StatMgr : Singleton<StatMgr> 
{
	public StatInfo[] stats;

	public void Load()
	{
		// Writes every in-memory level to PlayerPrefs and saves once at the end.
		for (int i = 0; i < stats.Length; i++)
		{
			PlayerPrefs.SetInt("STAT_LV" + i, stats[i].lv);
		}

		PlayerPrefs.Save();
	}

	public void Init()
	{
		int count = ScriptMgr.Instance.StatScript.Count;

		this.stats = new StatInfo[count];

		for (int i = 0; i < this.stats.Length; i++)
		{
			var index = i;
			StatInfo info = new StatInfo();
			info.index = index;
			// A stat that was never saved starts at level 0.
			info.lv = PlayerPrefs.GetInt("STAT_LV" + index, 0);

			stats[i] = info;
		}
	}

	public void EquipApply(BaseCharacter charinfo)
	{
		for (int i = 0; i < stats.Length; i++)
		{
			StatScript s = ScriptMgr.Instance.StatScript[i];
			List<AbilityScript> list = s.list;
			for (int p = 0; p < list.Count; p++)
			{
				// i is cast to StatType for GetValue, so the StatType order must match StatScript
				// order.
				ItemUpstateMgr.Instance.UpState(charinfo, list[p].type, GetValue((StatType)i), 1);
			}
		}
	}

	public void EquipApply(List<StatInfo> stats, BaseCharacter charinfo)
	{
		// Entry i of the passed list is paired with StatScript[i], so the list must follow
		// StatScript order.
		for (int i = 0; i < stats.Count; i++)
		{
			var stat = stats[i];
			StatScript s = ScriptMgr.Instance.StatScript[i];
			List<AbilityScript> list = s.list;
			for (int p = 0; p < list.Count; p++)
			{
				// Every ability of the stat gets the same value, computed from the first ability:
				// value 5 with add 1.5 at level 4 gives 11.
				float v = s.list[0].value + stat.lv * s.list[0].add;
				ItemUpstateMgr.Instance.UpState(charinfo, list[p].type, v, 1);
			}
		}
	}

	public float GetValue(StatType type)
	{
		int i = (int)type;
		var stat = stats[i];
		StatScript s = ScriptMgr.Instance.StatScript[i];

		return s.list[0].value + stat.lv * s.list[0].add;
	}

	public void Upgrade(int index)
	{
		// There is no range check, so index must lie within stats.
		stats[index].lv += 1;
		PlayerPrefs.SetInt("STAT_LV" + index, stats[index].lv);

		PlayerPrefs.Save();

		var player = GameMgr.Instance.GetPlayer();
		StatInfo info = stats[index];
		var target = ScriptMgr.Instance.StatScript[info.index];
		List<AbilityScript> list = target.list;
		for (int i = 0; i < list.Count; i++)
		{
			// Adds only one level's increment to the player instead of reapplying the full value.
			ItemUpstateMgr.Instance.UpState(player, list[i].type, list[i].add, 1);

			switch (list[i].type)
			{
			case AbilityType.HP:
				player.SetHp(0);
				break;
			case AbilityType.MP:
				player.SetMp(0);
				break;
			}		
		}
	}
}
