/*
 * Payment button. Set stores a reward type, a price and a callback, and shows the price with the
 * type's icon. A click asks Util.UseGoldRewardType to spend that amount and passes the resulting
 * bool to the callback, which SkinInfoUI's handlers act on only when it is true.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UseGoldUI : MonoBehaviour
{
	public Image image;

	public Text valueStr;

	private Button btn;

	private RewardType type;

	private int gold;

	private Action<bool> func;

	private void Awake()
	{
		btn = GetComponent<Button>();

		btn.onClick.AddListener(() =>
		{
			OnClicked();
		});
	}

	private void OnClicked()
	{
		// Set must run before the first click, since func is only assigned there.
		func(Util.UseGoldRewardType(gold, type));
	}

	public void Set(RewardType _type, int _gold, Action<bool> _func)
	{
		type = _type;
		gold = _gold;
		func = _func;

		image.sprite = Util.GetRewardImage(type);
		valueStr.text = gold.ToString();
	}
}
