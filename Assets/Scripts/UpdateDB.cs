/*
 * Uploads the player's progress to the server. RefreshDB first snapshots stat, equipment, relic
 * and skin levels into pipe-terminated strings, then posts them with the id and the current
 * character index. RefreshScore posts only the id to the score endpoint, and both just log the
 * outcome.
 */
using UnityEngine;
using System.Collections;
using Boomlagoon.JSON;
public class UpdateDB : SingletonMonoBehaviour<UpdateDB>
{
    string url = "http://game-server.example/arrow2/updateDB.php";
	string scoreUrl = "http://game-server.example/arrow2/updateScore.php";
    
    void Awake()
    {
        DontDestroyOnLoad(this);
    }

    string stat;
    string equip;
    string relics;
    string skinLvs;
    /// <summary>
    /// Each string lists levels in manager order, each level followed by '|'. Stats at levels 3 and
    /// 5 give "3|5|", and an empty collection gives an empty string.
    /// </summary>
    void Set()
    {
        stat = string.Empty;
        equip = string.Empty;
        relics = string.Empty;
        skinLvs = string.Empty;
        foreach (var v in Singleton<StatMgr>.Instance.stats)
        {
            stat += string.Format("{0}|", v.lv);
        }
        foreach (var v in Singleton<InvenMgr>.Instance.equips)
        {
            equip += string.Format("{0}|", v.lv);
        }
        foreach (var v in Singleton<RelicsMgr>.Instance.invens)
        {
            relics += string.Format("{0}|", v.lv);
        }
        var scriptList = ScriptMgr.Instance.charScript;
        for (int i = 0; i < scriptList.Count; i++)
        {
            // There is one entry per character script, and a skin level never saved reads as 0
            // from PlayerPrefs.
            int skinLv = PlayerPrefs.GetInt("SKIN_LV" + i);
            skinLvs += string.Format("{0}|", skinLv);
        }
    }
    public void RefreshDB()
    {
        // Set must run first because the coroutine builds its form from these fields.
        Set();
        StartCoroutine("StartRefreshDB");
    }
    IEnumerator StartRefreshDB()
    {
        WWWForm form = new WWWForm();
        string id = SingletonMonoBehaviour<GPGSLoginMgr>.Instance.GetNameGPGS();
        form.AddField("id", id);
        form.AddField("stat", stat);
        form.AddField("equip", equip);
        form.AddField("relics", relics);
        // The current character index is sent as the skin field.
        form.AddField("skin", SingletonMonoBehaviour<GameOption>.Instance.charIndex);
        form.AddField("skinLvs", skinLvs);
        WWW sendData = new WWW(url, form);
        yield return sendData;
        if(sendData.error != null)
        {
            Debug.Log(sendData.error);
        }
        else
        {
            Debug.Log("updateDB");
        }
    }

    public void RefreshScore()
    {
        StartCoroutine("StartRefreshScore");
    }
    IEnumerator StartRefreshScore()
    {
        WWWForm form = new WWWForm();
        string id = SingletonMonoBehaviour<GPGSLoginMgr>.Instance.GetNameGPGS();
        form.AddField("id", id);
        
        WWW sendData = new WWW(scoreUrl, form);
        yield return sendData;

        if(sendData.error != null)
        {
            Debug.Log(sendData.error);
        }
        else
        {
            Debug.Log("StartRefreshScore");
        }
    }
}
