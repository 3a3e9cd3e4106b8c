/*
 * Downloads the ranking table as plain text, turns each row into a RankingListInfo and sorts the
 * rows by wins, highest first. GetRanking clears the shared list at once and refills it when the
 * response arrives, then hands it to the optional callback.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class GetRankingList : SingletonMonoBehaviour<GetRankingList>
{
    Action<List<RankingListInfo>> func;
    string url = "http://game-server.example/arrow2/loadRanking.php";
    List<RankingListInfo> list = new List<RankingListInfo>();
    void Awake()
    {
        DontDestroyOnLoad(this);
    }
    public List<RankingListInfo> GetReadyList()
    {
        return list;
    }
    /// <summary>
    /// Returns the same list object that GetRanking has just cleared, so it is empty at this point
    /// and fills in place only after the coroutine finishes.
    /// </summary>
    public List<RankingListInfo> GetList()
    {
        GetRanking();
        return list;
    }
    public void GetRanking(Action<List<RankingListInfo>> _func = null)
    {
        list.Clear();
        // Stopping earlier coroutines means only the latest request fills the list and fires its
        // callback.
        StopAllCoroutines();
        this.func = _func;
        StartCoroutine("StartRankingDB");
    }
    IEnumerator StartRankingDB()
    {
        WWW sendData = new WWW(url);
        yield return sendData;
        if (sendData.error == null)
        {
            string[] rankTxt = { "\n" };
            string[] parsingRank = sendData.text.Split(rankTxt, System.StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < parsingRank.Length; i++)
            {
                // Each row is id,stat,equip,relics,win,skin,skinLvs, and rows whose second field
                // is empty are skipped.
                string[] parsing = parsingRank[i].Split(',');
                RankingListInfo info = new RankingListInfo();
                info.id = parsing[0];
                if (string.IsNullOrEmpty(parsing[1]))
                {
                    continue;
                }
                info.stat = parsing[1];
                info.equip = parsing[2];
                info.relics = parsing[3];
                info.win = int.Parse(parsing[4]);
                info.skin = int.Parse(parsing[5]);
                info.skinLvs = parsing[6];
                list.Add(info);
            }
            list.Sort(Compare);
        }
        // The callback runs even when the request failed, and then it receives the empty list.
        if(func != null)
        {
            func(list);
        }
    }
    public int Compare(RankingListInfo info1, RankingListInfo info2)
    {
        // Subtracting the first argument from the second gives descending order: wins 5 and 3 give
        // 3 - 5 = -2, so the 5-win row sorts first.
        return info2.win - info1.win;
    }
}
