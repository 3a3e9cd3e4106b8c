/*
 * Credits each positive reward amount to GameOption and lists it as one labelled line; zero or
 * negative amounts are neither credited nor shown, so all zeros leaves the text empty.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class ResultUIReward : MonoBehaviour
{
	public Text goldStr;

	private StringBuilder sbGold = new StringBuilder();

	public void Set(int gold, int ruby, int emerald, int dia)
	{
		// Clearing the builder keeps lines from an earlier Set call from repeating.
		this.sbGold.Length = 0;
		if (gold > 0)
		{
			this.sbGold.AppendLine(string.Format("골드 {0}", gold.ToCalcValue()));
			GameOption.Instance.AddGold(gold);
		}
		if (ruby > 0)
		{
			this.sbGold.AppendLine(string.Format("루비 {0}", ruby.ToCalcValue()));
			GameOption.Instance.AddRuby(ruby);
		}
		if (emerald > 0)
		{
			this.sbGold.AppendLine(string.Format("에메랄드 {0}", emerald.ToCalcValue()));
			GameOption.Instance.AddEmerald(emerald);
		}
		if (dia > 0)
		{
			this.sbGold.AppendLine(string.Format("다이아 {0}", dia.ToCalcValue()));
			GameOption.Instance.AddDia(dia);
		}

		this.goldStr.text = this.sbGold.ToString();
	}
}
