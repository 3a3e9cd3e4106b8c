/*
 * Credits the reward through GameOption.AddDia, shows it with the zero-based ranking displayed
 * one-based (0 becomes 1), then launches a confetti effect at the origin.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetRankRewardUI : MonoBehaviour
{
	public Text rewardStr;

	public Text rankingStr;

	public void Set(int reward, int ranking)
	{
		GameOption.Instance.AddDia(reward);

		this.rewardStr.text = reward.ToString();

		this.rankingStr.text = string.Format("{0}위", ranking + 1);

		SingletonMonoBehaviour<EffectMgr>.Instance.Launch(EffDefine.CONFETTI_BLAST, Vector3.zero);
	}
}
