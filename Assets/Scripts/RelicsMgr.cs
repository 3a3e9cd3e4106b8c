/*
 * Keeps each relic's level, indexed like ScriptMgr.RelicsScript, and turns levels into stat
 * bonuses. Init reads the levels from PlayerPrefs and Load writes them back under the same keys.
 * EquipApply applies every ability at its level to a character, while Upgrade raises one level and
 * applies only that step to the player.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


[Serializable]
public class RelicsInfo
{
    public int index;
    public int lv;

    public RelicsInfo()
    {
        // Stays -1 until Init gives the slot its position.
        index = -1;
    }
}


[Serializable]
public class RelicsMgr : Singleton<RelicsMgr>
{
    public RelicsInfo[] invens;

    public void Load()
    {
        // Writes rather than reads: every level goes out to PlayerPrefs, followed by a single
        // Save.
        for (int i = 0; i < invens.Length; i++)
        {
            RelicsInfo info = invens[i];
            PlayerPrefs.SetInt("RELICE_LV" + i, info.lv);
        }
        PlayerPrefs.Save();
    }

    public void Init()
    {
        var arrLen = Singleton<ScriptMgr>.Instance.RelicsScript.Count;
        invens = new RelicsInfo[arrLen];
        for (int i = 0; i < invens.Length; i++)
        {
            RelicsInfo info = new RelicsInfo();
            info.index = i;
            // Relics with no saved level start at level 0.
            info.lv = PlayerPrefs.GetInt("RELICE_LV" + i, 0);
            invens[i] = info;
        }
    }

    public float GetValue(RelicsType type)
    {
        int index = (int) type;

        RelicsInfo info = invens[index];
        RelicsScript script = Singleton<ScriptMgr>.Instance.RelicsScript[index];

        // Only the first ability counts, and the result is value times level. Value 5 at level 3
        // gives 15, and level 0 gives 0.
        return script.list[0].value + ((info.lv - 1) * script.list[0].value);
    }

    public void EquipApply(BaseCharacter charinfo)
    {
        int size = invens.Length;
        for (int i = 0; i < size; i++)
        {
            RelicsInfo info = invens[i];
            RelicsScript script = Singleton<ScriptMgr>.Instance.RelicsScript[i];

            var listscript = script.list;
            for (int j = 0; j < listscript.Count; j++)
            {
                var ability = listscript[j];
                Singleton<ItemUpstateMgr>.Instance.UpState(charinfo, ability.type, ability.value , info.lv);
            }
        }
    }

    public void EquipApply(List<RelicsInfo> invens, BaseCharacter charinfo)
    {
        int size = invens.Count;
        for (int i = 0; i < size; i++)
        {
            RelicsInfo info = invens[i];
            // Pairs each entry with a script by its list position, not by info.index.
            RelicsScript script = Singleton<ScriptMgr>.Instance.RelicsScript[i];

            var listscript = script.list;
            for (int j = 0; j < listscript.Count; j++)
            {
                var ability = listscript[j];
                Singleton<ItemUpstateMgr>.Instance.UpState(charinfo, ability.type, ability.value , info.lv);
            }
        }
    }

    public void Upgrade(int index)
    {
        invens[index].lv++;
        PlayerPrefs.SetInt("RELICE_LV" + index, invens[index].lv);
        PlayerPrefs.Save();


        Player player = SingletonMonoBehaviour<GameMgr>.Instance.GetPlayer();

        RelicsInfo item = invens[index];
        RelicsScript script = Singleton<ScriptMgr>.Instance.RelicsScript[item.index];

        var listscript = script.list;
        for (int j = 0; j < listscript.Count; j++)
        {
             var ability = listscript[j];
             // Passing 1 adds a single level's worth of each ability rather than the full level.
             Singleton<ItemUpstateMgr>.Instance.UpState(player, ability.type, ability.value , 1);
        }


    }
}
