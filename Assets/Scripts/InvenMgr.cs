/*
 * Holds arrow inventory and equipment state and mirrors it into PlayerPrefs. arrowList holds the
 * count per arrow tier and specificCapabilityInfoList one rolled capability per tier; Init sizes
 * both to the arrow table. equips holds one ItemInfo per ItemParts value. Init must run before the
 * other methods, which index these collections; each mutator writes its change and saves at once,
 * while Load writes the whole state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class SpecificCapabilityInfo
{
	public int index;
	public float value;

	public SpecificCapabilityInfo()
	{
		// Marks an empty slot until AddSC rolls a capability.
		index = Define.INVALIID_INDEX;
	}
}

[Serializable]
public class ItemInfo
{
	public int index;
	public int lv;
	public ItemParts parts;

	public ItemInfo()
	{
		index = Define.INVALIID_INDEX;
	}
}

[Serializable]
public class InvenMgr : Singleton<InvenMgr>
{
	public List<int> arrowList = new List<int>();
	public List<SpecificCapabilityInfo> specificCapabilityInfoList = new List<SpecificCapabilityInfo>();
    
	public ItemInfo[] equips;

	/// <summary>
	/// Writes every current value to PlayerPrefs. Lists shorter than the arrow table, as in a save
	/// made before the table grew, write only the tiers they hold.
	/// </summary>
	public void Load()
	{
		List<ArrowScript> scs = Singleton<ScriptMgr>.Instance.ArrowScript;
		for(int i=0; i<scs.Count && i<specificCapabilityInfoList.Count; i++)
		{
			SpecificCapabilityInfo info = specificCapabilityInfoList[i];
			PlayerPrefs.SetInt("ARROW_SC_INDEX" + i, info.index);
			PlayerPrefs.SetFloat("ARROW_SC_VALUE" + i, info.value);
		}

		for (int i = 0; i < equips.Length; i++)
		{
			PlayerPrefs.SetInt("EQUIP_INDEX" + i, equips[i].index);
			PlayerPrefs.SetInt("EQUIP_LV" + i, equips[i].lv);
		}

		int count = Singleton<ScriptMgr>.Instance.ArrowScript.Count;
		//arrowList
		for (int i = 0; i < count && i < arrowList.Count; i++)
		{
			PlayerPrefs.SetInt("ARROW_COUNT" + i, arrowList[i]);
		}

		PlayerPrefs.Save();
	}

	public void Init()
	{
		specificCapabilityInfoList.Clear();
		List<ArrowScript> scs = Singleton<ScriptMgr>.Instance.ArrowScript;
		for(int i=0; i<scs.Count; i++)
		{
			SpecificCapabilityInfo info = new SpecificCapabilityInfo();
			// A tier with no saved capability gets Define.INVALIID_INDEX.
			info.index = PlayerPrefs.GetInt("ARROW_SC_INDEX" + i, Define.INVALIID_INDEX);
			info.value = PlayerPrefs.GetFloat("ARROW_SC_VALUE" + i);
			specificCapabilityInfoList.Add(info);
		}

		// One slot per enum member, with the slot position cast as its ItemParts value, so
		// equips[(int)parts] in GetInfo and Upgrade finds the matching part.
		equips = new ItemInfo[Enum.GetValues(typeof(ItemParts)).Length];
		for (int i = 0; i < equips.Length; i++)
		{
			equips[i] = new ItemInfo();
			equips[i].parts = (ItemParts)i;
			// Missing keys give index 0 and level 0.
			equips[i].index = PlayerPrefs.GetInt("EQUIP_INDEX" + i);
			equips[i].lv = PlayerPrefs.GetInt("EQUIP_LV" + i);
		}

		arrowList.Clear();
		int count = Singleton<ScriptMgr>.Instance.ArrowScript.Count;
		for (int i = 0; i < count; i++)
		{
			// Missing counts read as 0, so tiers never saved start empty.
			arrowList.Add(PlayerPrefs.GetInt("ARROW_COUNT" + i));
		}
	}

	public ArrowScript GetLastArrow()
	{
		// Highest tier that holds at least one arrow, or the first tier when none does.
		int index = Math.Max(arrowList.FindLastIndex(a => a > 0), 0);

		return Singleton<ScriptMgr>.Instance.ArrowScript[index];
	}

	public bool IsVliadAddArrow()
	{
		// Capacity check over all tiers: with a cap of 20 and 20 arrows in total it returns false.
		int max = System.Convert.ToInt32(Singleton<UpgradeMgr>.Instance.GetValue(UpgradeType.INVEN_COUNT));
		return CurrInven() < max;
	}

	public int CurrInven()
	{
		int total = 0;
		// Counts arrows, not tiers: [3, 1, 0] gives 4.
		for (int i = 0; i < arrowList.Count; i++)
		{
			total += arrowList[i];
		}
		return total;
	}

	public ItemInfo GetInfo(ItemParts parts)
	{
		return equips[(int)parts];
	}

	public ItemInfo GetWeapon()
	{
		return equips[(int)ItemParts.WEAPON];
	}

	public void AddSC(int index)
	{
		List<SpecificCapabilityScript> scripts = Singleton<ScriptMgr>.Instance.SpecificCapabilityScript;
		// Picks a random capability script and a random value between its min and max, replacing
		// whatever this tier held.
		int randomIndex = Util.Rand(0, scripts.Count);
		SpecificCapabilityScript script = scripts[randomIndex];

		SpecificCapabilityInfo scInfo = new SpecificCapabilityInfo();
		scInfo.index = randomIndex;
		scInfo.value = Util.Rand(script.min, script.max);

		// index must be below the list size that Init built.
		specificCapabilityInfoList[index] = scInfo;

		PlayerPrefs.SetInt("ARROW_SC_INDEX" + index, scInfo.index);
		PlayerPrefs.SetFloat("ARROW_SC_VALUE" + index, scInfo.value);
		PlayerPrefs.Save();
	}

	public void MakingArrow(int index)
	{
		arrowList[index]++;
		PlayerPrefs.SetInt("ARROW_COUNT" + index, arrowList[index]);
		// Marks the tier obtained, so the upgrade and SC panels show it.
		PlayerPrefs.SetString("ARROW_GET" + index, "true");
		PlayerPrefs.Save();

		Singleton<QuestMgr>.Instance.Add(QuestType.MAKING);
		int value = Singleton<QuestMgr>.Instance.GetValue(QuestType.MAKING);
		// Reports the running MAKING quest total as a leaderboard score through Unity's Social
		// API; the result callback does nothing.
		Social.ReportScore(value, "LEADERBOARD_ID_PLACEHOLDER", success =>
		{
		});
	}

	public void MergeArrow(int index)
	{
		// Callers must ensure this tier holds at least two arrows and that index + 1 is a valid
		// tier; ArrowUI.OnClicked checks both.
		arrowList[index] -= 2;
		arrowList[index + 1]++;

		PlayerPrefs.SetInt("ARROW_COUNT" + index, arrowList[index]);		//1개가 되는데 현재 질이 3개면 2개만 빼니 1개가 남잖아
		PlayerPrefs.SetInt("ARROW_COUNT" + (index + 1), arrowList[index + 1]);
		PlayerPrefs.Save();

		bool isGet = System.Convert.ToBoolean(PlayerPrefs.GetString("ARROW_GET" + (index + 1), "false"));
		// The popup with sprite, name and base attack appears only the first time a tier is
		// reached.
		if(!isGet)
		{
			PlayerPrefs.SetString("ARROW_GET" + (index + 1), "true");
			PlayerPrefs.Save();

			ArrowScript script = Singleton<ScriptMgr>.Instance.ArrowScript[index + 1];
			Sprite image = Singleton<ScriptMgr>.Instance.GetSprite(script.image, SpritesType.ARROW);
			string des = string.Format("{0} : {1}", SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage("공격력"), script.att.ToString());

			SingletonMonoBehaviour<UImgr>.Instance.ShowNewItem(image, script.name, des);
		}
		
		Singleton<QuestMgr>.Instance.Add(QuestType.MAKING);
		int value = Singleton<QuestMgr>.Instance.GetValue(QuestType.MAKING);
		Social.ReportScore(value, "LEADERBOARD_ID_PLACEHOLDER", success =>
		{
		});
	}

	public void Upgrade(ItemParts parts)
	{
		int index = (int)parts;

		equips[index].lv++;
		// The item index follows the level, so each level picks its own ItemScript for the part.
		equips[index].index = equips[index].lv;

		PlayerPrefs.SetInt("EQUIP_INDEX" + index, equips[index].index);
		PlayerPrefs.SetInt("EQUIP_LV" + index, equips[index].lv);
		PlayerPrefs.Save();

		Player player = SingletonMonoBehaviour<GameMgr>.Instance.GetPlayer();

		ItemInfo info = equips[index];
		ItemScript script = Singleton<ScriptMgr>.Instance.GetItemScript(info.parts, info.index);
		List<AbilityScript> scs = script.abilityList;
		for (int i = 0; i < scs.Count; i++)
		{
			AbilityScript a = scs[i];
			// Adds this level's abilities with 1 as the last argument; an HP_PER ability also
			// refreshes the player's HP and MP.
			Singleton<ItemUpstateMgr>.Instance.UpState(player, scs[i].type, scs[i].value, 1);
			if (a.type == AbilityType.HP_PER)
			{
				player.RenewHpMp();
			}
		}
	}

	public void EquipApply(BaseCharacter charinfo)
	{
		for (int i = 0; i < equips.Length; i++)
		{
			ItemInfo info = equips[i];
			// Uses the part's first ItemScript and passes level plus one as the last UpState
			// argument: level 0 passes 1, level 3 passes 4.
			ItemScript script = Singleton<ScriptMgr>.Instance.GetItemScript(info.parts, 0);
			List<AbilityScript> abilityList = script.abilityList;
			for (int j = 0; j < abilityList.Count; j++)
			{
				int lv = info.lv + 1;
				Singleton<ItemUpstateMgr>.Instance.UpState(charinfo, abilityList[j].type, abilityList[j].value, lv);
			}
		}
	}

      //재실행.. 의  경우
    public void EquipApply(List<ItemInfo> equips, BaseCharacter charinfo)
    {
        // Same steps as the array overload, but over a caller-supplied list instead of the saved
        // equips.
        for(int i=0; i<equips.Count; i++)
        {
            ItemInfo info = equips[i];
            ItemScript script = Singleton<ScriptMgr>.Instance.GetItemScript(info.parts, 0);
            List<AbilityScript> abilityList = script.abilityList;
            for (int j = 0; j < abilityList.Count; j++)
            {
                int lv = info.lv + 1; // info lv 가 +1 니까.. 인덱스 주의
                Singleton<ItemUpstateMgr>.Instance.UpState(charinfo, abilityList[j].type, abilityList[j].value, lv);
            }
        }
    }
}
