/*
 * Plain data holders for ranked users; RankingListInfo carries the same fields plus skin data.
 */
using UnityEngine;

public class RankUserInfo
{
	public string id;

	public string stat;

	public string equip;

	public string relics;

	public int win;
}

public class RankingListInfo
{
	public string id;

	public string stat;

	public string equip;

	public string relics;

	public int win;

	public int skin;
	public string skinLvs;
}
