/*
 * Hides every assigned ranking row, then shows one row per list entry; with 3 entries and 10 rows,
 * only rows 0 to 2 end up visible.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BasicRankingMgrUI : MonoBehaviour
{
	public RankingUI[] uis;

	public void Init(List<RankUserInfo> list)
	{
		Array.ForEach(this.uis, delegate(RankingUI u)
		{
			u.gameObject.SetActive(false);
		});

		for (int i = 0; i < uis.Length; i++)
		{
			if (list.Count <= i)
			{
				break;
			}

			uis[i].gameObject.SetActive(true);
		}
	}
}
