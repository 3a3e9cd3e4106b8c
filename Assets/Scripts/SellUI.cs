/*
 * Sale confirmation popup. Init stores the price and a callback; Yes credits the gold, runs the
 * callback and closes, while No only closes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SellUI : MonoBehaviour
{
	public Text goldStr;

	public Button yes;

	public Button no;

	private int gold;

	private Action func;

	private void Awake()
	{
		yes.onClick.AddListener(() =>
		{
			OnYes();
		});

		no.onClick.AddListener(() =>
		{
			OnNo();
		});
	}

	public void Init(int _gold, Action _func)
	{
		gold = _gold;
		func = _func;

		goldStr.text = gold.ToString();
	}

	private void OnYes()
	{
		AudioMgr.Instance.EffectPlay("coin");
		GameOption.Instance.AddGold(gold);

		// Called without a null check, so Init must run before Yes can be pressed.
		func();

		this.gameObject.SetActive(false);
	}

	private void OnNo()
	{
		this.gameObject.SetActive(false);
	}
}
