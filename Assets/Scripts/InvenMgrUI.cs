/*
 * Equipment panel that pairs each child InvenUI with the InvenMgr equips slot at the same
 * position, so InvenMgr.Init must have filled equips before Awake. It opens itemUpgradeUI for a
 * clicked slot, checks stage locks again on enable, and initialises every slot again after an
 * upgrade.
 */
using UnityEngine;
using UnityEngine.UI;

public class InvenMgrUI : SingletonMonoBehaviour<InvenMgrUI>
{
    InvenUI[] invens;

	public ItemUpgradeUI itemUpgradeUI;

	public int openNeckStage;
	public int openRingStage;

	void Awake()
	{
		invens = GetComponentsInChildren<InvenUI>();

		ItemInfo[] equips = Singleton<InvenMgr>.Instance.equips;
		for (int i = 0; i < invens.Length; i++)
		{
			invens[i].Init(equips[i], i);
		}
	}

	void OnEnable()
	{
		System.Array.ForEach(invens, i => i.Check());
	}

	public void OnClicked(ItemInfo info)
	{
		itemUpgradeUI.gameObject.SetActive(true);
		itemUpgradeUI.Set(info);
	}

	public void Upgrade()
	{
		ItemInfo[] equips = Singleton<InvenMgr>.Instance.equips;
		for (int i = 0; i < invens.Length; i++)
		{
			invens[i].Renew(equips[i]);
		}
	}
}
