using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class ResultUIReward : MonoBehaviour
{
	public Text goldStr;

	private StringBuilder sbGold = new StringBuilder();

	/// <summary>
	/// Each positive amount is credited and listed on its own line. Zero or negative amounts are
	/// neither shown nor granted.
	/// </summary>
	public void Set(int gold, int ruby, int emerald, int dia)
	{
		// Setting Length to 0 clears the reused builder.
		this.sbGold.Length = 0;
		if (gold > 0)
		{
			string s = string.Format("골드 {0}", gold.ToCalcValue());
			this.sbGold.AppendLine(s);
			GameOption.Instance.AddGold(gold);
		}
		if (ruby > 0)
		{
			string s2 = string.Format("루비 {0}", ruby.ToCalcValue());
			this.sbGold.AppendLine(s2);
			GameOption.Instance.AddRuby(ruby);
		}
		if (emerald > 0)
		{
			string s3 = string.Format("에메랄드 {0}", emerald.ToCalcValue());
			this.sbGold.AppendLine(s3);
			GameOption.Instance.AddEmerald(emerald);
		}
		if (dia > 0)
		{
			string s4 = string.Format("다이아 {0}", dia.ToCalcValue());
			this.sbGold.AppendLine(s4);
			GameOption.Instance.AddDia(dia);
		}

		this.goldStr.text = this.sbGold.ToString();
	}
}
