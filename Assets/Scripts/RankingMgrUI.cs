/*
 * Each time the panel is enabled, it hides existing rows and asks GetRankingList for the ranking,
 * then fills rows in list order. Rows are instantiated from "UI/RankList" only when the pool is
 * short and are reused afterwards. Separately, the player's own row is filled from the first entry
 * whose id matches the signed-in name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RankingMgrUI : MonoBehaviour
{
	public RankingUI myRank;

	public Transform parent;

	private List<RankingUI> uis = new List<RankingUI>();

	private int max = 10;

	private void OnEnable()
	{
		this.uis.ForEach(delegate(RankingUI u)
		{
			u.gameObject.SetActive(false);
		});

		GetRankingList.Instance.GetRanking(UpdateList);
	}

	private void UpdateList(List<RankingListInfo> list)
	{
		// An empty list shows an error message and leaves every row hidden.
		if (list.Count <= 0)
		{
			UImgr.Instance.ShowEx(LanguageMgr.Instance.GetLanguage("리스트를 불러오지 못했습니다"));
			return;
		}
		
		// Counts shown rows, stopping at this.max (10).
		int shown = 0;

		for (int i = 0; i < list.Count; i++)
		{
			// The pool grows one row at a time, so uis[i] exists once this check has run.
			if (i >= uis.Count)
			{
				GameObject obj = Resource.Instance.Instantiate("UI/RankList");
				obj.transform.SetParent(parent, false);

				RankingUI ui = obj.GetComponent<RankingUI>();

				uis.Add(ui);
			}

			RankingListInfo info = list[i];
			uis[i].gameObject.SetActive(true);
			string score = string.Format("{0} {1}", info.win, LanguageMgr.Instance.GetLanguage("승"));
			uis[i].Init(info.id, score, i);

			shown += 1;

			// With 25 entries, rows 0 to 9 are filled and the loop stops.
			if (shown >= this.max)
			{
				break;
			}
		}

		string myname = GPGSLoginMgr.Instance.GetNameGPGS();

		// This scan covers the whole list, so a player in 15th place still gets myRank filled with
		// ranking 14; with no match, myRank keeps its earlier contents.
		for (int i = 0; i < list.Count; i++)
		{
			RankingListInfo target = list[i];
			if (target.id == myname)
			{
				string score = string.Format("{0} {1}", target.win, LanguageMgr.Instance.GetLanguage("승"));
				this.myRank.Init(myname, score, i);
				break;
			}
		}
	}
}
