/*
 * Fills one row with a name, score text and one-based rank; zero-based ranks 0, 1 and 2 get gold,
 * silver and bronze medals, and the medal is hidden otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class RankingUI : MonoBehaviour
{
	public Text idStr;

	public Text scoreStr;

	public Text rankingStr;

	public Image medal;

	public void Init(string _id, string str, int ranking)
	{
		idStr.text = _id;
		scoreStr.text = str;
		rankingStr.text = (ranking+1).ToString();

		// Re-enabled on each call because a reused row may have hidden it for a lower rank.
		medal.enabled = true;
		if (ranking == 0)
		{
			medal.sprite = ScriptMgr.Instance.GetSprite("icon_gold", SpritesType.RANKING);
		}
		else if (ranking == 1)
		{
			medal.sprite = ScriptMgr.Instance.GetSprite("icon_silver", SpritesType.RANKING);
		}
		else if (ranking == 2)
		{
			medal.sprite = ScriptMgr.Instance.GetSprite("icon_bronze", SpritesType.RANKING);
		}
		else
		{
			medal.enabled = false;
		}
	}
}
