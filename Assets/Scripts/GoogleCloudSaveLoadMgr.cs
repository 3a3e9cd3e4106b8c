/*
 * Copies game progress between PlayerPrefs, the manager singletons and one JSON string for cloud
 * save. On save, GoogleCloudSaveLoadMgr.Save builds a CloudValueClass. That object takes the
 * manager singletons and has each Cloud* part read its keys out of PlayerPrefs, and JsonUtility
 * turns the result into text. On load, the JSON is parsed back and each part writes its values
 * into PlayerPrefs or runs its own Load. Main.LoadMain then runs last, after all the keys are
 * written.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Holds per-index progress lists; each list's position i matches the i-th entry of the matching
/// ScriptMgr table.
/// </summary>
[System.Serializable]
public class CloudEtc
{
    public string tutomode;

    public List<int> skillLvs;
    public List<int> arrowLvs;
    public List<string> arrowGets;
    public List<string> bossStages;
    public List<string> bossClears;
    public List<string> defenseStages;
    public List<string> defenseClears;

    public List<string> skins;
    public List<int> skinLvs;

    public int attendanceDay;
    public string attendance;
    public List<string> diagifts;

    /// <summary>
    /// Lists start empty so Save appends exactly one entry per table row; Save only appends, so
    /// each instance should be saved once.
    /// </summary>
    public CloudEtc()
    {
        skillLvs = new List<int>();
        arrowLvs = new List<int>();
        arrowGets = new List<string>();
        bossStages = new List<string>();
        bossClears = new List<string>();
        defenseStages = new List<string>();
        defenseClears = new List<string>();

        skins = new List<string>();
        skinLvs = new List<int>();
        diagifts = new List<string>();
    }

    public void Save()
    {
        // 튜토
        tutomode = PlayerPrefs.GetString("TUTO");

        // 스킬저장
        List<SkillScript> skills = Singleton<ScriptMgr>.Instance.GetSkillScript(SkillParts.BASE);
        // Starts at 1, so SKILL_LV0 is never stored: with 4 base skills, SKILL_LV1..3 land in
        // skillLvs[0..2].
        for (int i = 1; i < skills.Count; ++i)
        {
            skillLvs.Add(PlayerPrefs.GetInt("SKILL_LV" + i));
        }

        // 화살 저장
        List<ArrowScript> arrows = Singleton<ScriptMgr>.Instance.ArrowScript;
        for (int i = 0; i < arrows.Count; ++i)
        {
            arrowLvs.Add(PlayerPrefs.GetInt("ARROW_LV" + i));
            // A missing ARROW_GET key is stored as "false"; the other missing string keys come
            // back as empty strings and missing int keys as 0.
            arrowGets.Add(PlayerPrefs.GetString("ARROW_GET" + i, "false"));
        }

        // 보스스테이지
        List<StageScript> stages = Singleton<ScriptMgr>.Instance.bossStageScript;
        for (int i = 0; i < stages.Count; ++i)
        {
            bossStages.Add(PlayerPrefs.GetString("BOSS_STAGE" + i));
            bossClears.Add(PlayerPrefs.GetString("BOSS_CLEAR" + i));
        }

        stages = Singleton<ScriptMgr>.Instance.defenseStageScript;
        for (int i = 0; i < stages.Count; ++i)
        {
            defenseStages.Add(PlayerPrefs.GetString("DEFENSE_STAGE" + i));
            defenseClears.Add(PlayerPrefs.GetString("DEFENSE_CLEAR" + i));
        }

        // 스킨
        List<CharScript> chars = Singleton<ScriptMgr>.Instance.charScript;
        for (int i = 0; i < chars.Count; ++i)
        {
            skins.Add(PlayerPrefs.GetString("SKIN_BUYED" + i));
            skinLvs.Add(PlayerPrefs.GetInt("SKIN_LV" + i));
        }

        // 출석
        attendanceDay = PlayerPrefs.GetInt("ATTENDANCE_CHECK_DAY");
        attendance = PlayerPrefs.GetString("ATTENDANCE_CHECK");

        // 다이아 선물
        List<DiaGiftScript> diagift = Singleton<ScriptMgr>.Instance.DiaGiftScript;
        for (int i = 0; i < diagift.Count; ++i)
        {
            diagifts.Add(PlayerPrefs.GetString("DIA_GIFT" + i));
        }
    }

    /// <summary>
    /// Writes the snapshot back into PlayerPrefs and saves them to disk at the end. Each loop stops
    /// at the shorter of the current table and the saved list. So if 5 arrows were saved and 7 now
    /// exist, only indices 0..4 are overwritten and 5..6 keep their local values.
    /// </summary>
    public void Load()
    {
        // 튜토
        if (!string.IsNullOrEmpty(tutomode))
            PlayerPrefs.SetString("TUTO", "COMPLETE");

        // 스킬 로드
        List<SkillScript> skills = Singleton<ScriptMgr>.Instance.GetSkillScript(SkillParts.BASE);
        // Mirrors the offset used in Save: key SKILL_LV i reads skillLvs[i - 1], so the bound is i
        // <= Count rather than <.
        for (int i = 1; i < skills.Count && i <= skillLvs.Count; ++i)
        {
            PlayerPrefs.SetInt("SKILL_LV" + i, skillLvs[i - 1]);
        }

        // 화살 로드
        List<ArrowScript> arrows = Singleton<ScriptMgr>.Instance.ArrowScript;
        for (int i = 0; i < arrows.Count && i < arrowLvs.Count; ++i)
        {
            PlayerPrefs.SetInt("ARROW_LV" + i, arrowLvs[i]);
            // arrowGets is indexed with the arrowLvs bound; the two lists were filled in the same
            // loop, so they have equal length.
            PlayerPrefs.SetString("ARROW_GET" + i, arrowGets[i]);
        }

        // 보스스테이지
        List<StageScript> stages = Singleton<ScriptMgr>.Instance.bossStageScript;
        for (int i = 0; i < stages.Count && i < bossStages.Count; ++i)
        {
            PlayerPrefs.SetString("BOSS_STAGE" + i, bossStages[i]);
            PlayerPrefs.SetString("BOSS_CLEAR" + i, bossClears[i]);
        }

        // 디펜스 스테이지
        stages = Singleton<ScriptMgr>.Instance.defenseStageScript;
        for (int i = 0; i < stages.Count && i < defenseStages.Count; ++i)
        {
            PlayerPrefs.SetString("DEFENSE_STAGE" + i, defenseStages[i]);
            PlayerPrefs.SetString("DEFENSE_CLEAR" + i, defenseClears[i]);
        }

        // 스킨
        List<CharScript> chars = Singleton<ScriptMgr>.Instance.charScript;
        for (int i = 0; i < chars.Count && i < skins.Count; ++i)
        {
            PlayerPrefs.SetString("SKIN_BUYED" + i, skins[i]);
            PlayerPrefs.SetInt("SKIN_LV" + i, skinLvs[i]);
        }

        // 출석
        PlayerPrefs.SetInt("ATTENDANCE_CHECK_DAY", attendanceDay);
        // Attendance is written unconditionally, so an empty saved string replaces the local
        // value.
        PlayerPrefs.SetString("ATTENDANCE_CHECK", attendance);

        // 다이아 선물
        List<DiaGiftScript> diagift = Singleton<ScriptMgr>.Instance.DiaGiftScript;
        for (int i = 0; i < diagift.Count && i < diagifts.Count; ++i)
        {
            PlayerPrefs.SetString("DIA_GIFT" + i, diagifts[i]);
        }

        PlayerPrefs.Save();
    }
}

[System.Serializable]
public class CloudInApp
{
    public string adpack;
    public string adskip;

    public string coupon;

    public CloudInApp()
    {
    }

    /// <summary>
    /// Reads only whether each purchase key is set; the values themselves do not matter to Load.
    /// </summary>
    public void Save()
    {
        adpack = PlayerPrefs.GetString("AD_PACK");
        adskip = PlayerPrefs.GetString("AD_SKIP");

        coupon = PlayerPrefs.GetString("ARROW2");
    }

    public void Load()
    {
        // A restored ad pack also sets the banner flags and turns the banner off at once, the same
        // as a fresh purchase in InAppPurchaser.
        if (!string.IsNullOrEmpty(adpack))
        {
            PlayerPrefs.SetString("AD_PACK", "BUY");
            PlayerPrefs.SetString("DISABLE_BANNER", "BUY");
            PlayerPrefs.SetString("DISABLE_ADMOB", "BUY");
            SingletonMonoBehaviour<AdmobBannerScript>.Instance.Disable();
        }

        if (!string.IsNullOrEmpty(adskip))
        {
            PlayerPrefs.SetString("AD_SKIP", "BUY");
        }

        if (!string.IsNullOrEmpty(coupon))
        {
            PlayerPrefs.SetString("ARROW2", "COMPLETE");
        }

        PlayerPrefs.Save();
    }
}


[System.Serializable]
public class CloudGameOption
{
    public string gold;
    public string ruby;
    public string emerald;
    public string dia;

    public int clear;

    public CloudGameOption()
    {
    }

    /// <summary>
    /// Currencies are read from the live GameOption and kept as strings, which Load writes back
    /// under the string keys GOLD, RUBY, EMERALD and DIA.
    /// </summary>
    public void Save()
    {
        gold = SingletonMonoBehaviour<GameOption>.Instance.gold.ToString();
        ruby = SingletonMonoBehaviour<GameOption>.Instance.ruby.ToString();
        emerald = SingletonMonoBehaviour<GameOption>.Instance.emerald.ToString();
        dia = SingletonMonoBehaviour<GameOption>.Instance.dia.ToString();

        clear = SingletonMonoBehaviour<GameOption>.Instance.clear;
    }

    public void Load()
    {
        PlayerPrefs.SetString("GOLD", gold);
        PlayerPrefs.SetString("RUBY", ruby);
        PlayerPrefs.SetString("EMERALD", emerald);
        PlayerPrefs.SetString("DIA", dia);

        PlayerPrefs.SetInt("CLEAR_STAGE", clear);
        PlayerPrefs.Save();
    }
}

/// <summary>
/// Aggregate serialized as one JSON object; the five manager fields are set to the singletons in
/// Save, while the three Cloud* parts snapshot PlayerPrefs themselves.
/// </summary>
public class CloudValueClass
{
    public InvenMgr inven;
    public RelicsMgr relics;
    public StatMgr stats;
    public QuestMgr quest;
    public UpgradeMgr upgrade;
    public CloudGameOption option;
    public CloudInApp inapp;
    public CloudEtc etc;
    public CloudValueClass()
    {
        inven = new InvenMgr();
        relics = new RelicsMgr();
        stats = new StatMgr();
        quest = new QuestMgr();
        upgrade = new UpgradeMgr();
        option = new CloudGameOption();
        inapp = new CloudInApp();
        etc = new CloudEtc();
    }

    /// <summary>
    /// The manager fields end up referencing the live singletons, so their current field values are
    /// what get serialized.
    /// </summary>
    public void Save()
    {
        inven = Singleton<InvenMgr>.Instance;
        relics = Singleton<RelicsMgr>.Instance;
        stats = Singleton<StatMgr>.Instance;
        quest = Singleton<QuestMgr>.Instance;
        upgrade = Singleton<UpgradeMgr>.Instance;
        option.Save();
        inapp.Save();
        etc.Save();
    }
}

public class GoogleCloudSaveLoadMgr : Singleton<GoogleCloudSaveLoadMgr>
{
    public GoogleCloudSaveLoadMgr()
    {
    }

    /// <summary>
    /// A new CloudValueClass is built for every call, so the CloudEtc lists never carry entries
    /// from an earlier save.
    /// </summary>
    public string Save()
    {
        CloudValueClass cloudValue = new CloudValueClass();
        cloudValue.Save();

        return JsonUtility.ToJson(cloudValue);
    }

    /// <summary>
    /// Runs a full save-to-load cycle on this device through a byte array, without any cloud
    /// transfer.
    /// </summary>
    public void Test()
    {
        CloudValueClass cloudValue = new CloudValueClass();
        cloudValue.Save();
        string json = JsonUtility.ToJson(cloudValue);
        byte[] utf8Bytes = Encoding.UTF8.GetBytes(json);

        string decoded = Encoding.Default.GetString(utf8Bytes);
        Load(decoded);
    }

    /// <summary>
    /// Load runs on each manager object deserialized from the JSON; the local first holds the
    /// singleton but is reassigned before Load is called. The Cloud* parts then write PlayerPrefs,
    /// and LoadMain comes last so it runs after every key is in place.
    /// </summary>
    public void Load(string receive)
    {
        CloudValueClass loaded = JsonUtility.FromJson<CloudValueClass>(receive);

        InvenMgr inven = Singleton<InvenMgr>.Instance;
        inven = loaded.inven;
        inven.Load();
        RelicsMgr relics = Singleton<RelicsMgr>.Instance;
        relics = loaded.relics;
        relics.Load();
        StatMgr stats = Singleton<StatMgr>.Instance;
        stats = loaded.stats;
        stats.Load();
        QuestMgr quest = Singleton<QuestMgr>.Instance;
        quest = loaded.quest;
        quest.Load();
        UpgradeMgr upgrade = Singleton<UpgradeMgr>.Instance;
        upgrade = loaded.upgrade;
        upgrade.Load();
        loaded.option.Load();
        loaded.inapp.Load();
        loaded.etc.Load();

        SingletonMonoBehaviour<Main>.Instance.LoadMain();
    }
}
