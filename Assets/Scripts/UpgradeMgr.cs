/*
 * Holds one UpgradeInfo level per upgrade script, indexed by UpgradeType's numeric value. Init
 * fills the levels from PlayerPrefs, and GetValue turns a level into the upgrade's effect.
 * GetMakeArrowLv rolls for an arrow tier, and Upgrade raises a level and stores it.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class UpgradeInfo
{
    public int index;
    public int lv;
    public UpgradeInfo()
    {
        // -1 marks an entry whose index has not been assigned yet.
        index = -1;
    }
}

[Serializable]
public class UpgradeMgr : Singleton<UpgradeMgr>
{
    public UpgradeInfo[] invens;

    public void Load()
    {
        for(int i = 0; i < invens.Length; ++i)
        {
            // Writes each current level under its UPGRADE_LV key, then flushes.
            PlayerPrefs.SetInt("UPGRADE_LV" + i, invens[i].lv);
        }
        PlayerPrefs.Save();
    }
    public void Init()
    {
        int count = ScriptMgr.Instance.UpgradeScript.Count;
        invens = new UpgradeInfo[count];
        for (int i = 0; i < invens.Length; ++i)
        {
            int index = i;  
            UpgradeInfo info = new UpgradeInfo();
            info.index = index;
            info.lv = PlayerPrefs.GetInt("UPGRADE_LV" + index, 0);
            invens[i] = info;
        }
    }

    public int GetLv(UpgradeType type)
    {
        // The enum's order must match the script list, since its value is used as the array index.
        int index = (int)type;
        UpgradeInfo info = invens[index];
        UpgradeScript script = ScriptMgr.Instance.UpgradeScript[index];
        return info.lv;
    }
    public float GetValue(UpgradeType type)
    {
        int index = (int)type;
        UpgradeInfo info = invens[index];
        UpgradeScript script = ScriptMgr.Instance.UpgradeScript[index];
        // Linear in level: first 10 and value 2 at level 3 give 16.
        return script.first + script.value * info.lv;
    }
    public int GetMakeArrowLv()
    {
        int lv = 0;
        
        // The highest tier is tried first, so each lower tier is rolled only when all higher ones
        // fail; if none succeeds, the result is 0.
        float value = GetValue(UpgradeType.MAKING_ARROW_STEP4);
        bool check = Util.Rand(value);
        if (check)
            return lv = 3;
        
        value = GetValue(UpgradeType.MAKING_ARROW_STEP3);
        check = Util.Rand(value);
        if (check)
            return lv = 2;

        value = GetValue(UpgradeType.MAKING_ARROW_STEP2);
        check = Util.Rand(value);
        if (check)
            return lv = 1;
       

        return lv;
    }
    public void Upgrade(int index)
    {
        invens[index].lv++;
        PlayerPrefs.SetInt("UPGRADE_LV" + index, invens[index].lv);
        PlayerPrefs.Save();
    }
}
