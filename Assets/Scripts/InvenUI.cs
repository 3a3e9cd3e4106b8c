/*
 * One equipment slot: shows its current item's sprite and level, and stays locked until the
 * player's cleared stage reaches this slot's clear threshold. Clicks pass its ItemInfo to
 * InvenMgrUI.
 */
using UnityEngine;
using UnityEngine.UI;

public class InvenUI : MonoBehaviour
{
	public Image image;
	public Image lockImage;
	public Text lvStr;
	Button btn;
	ItemInfo info;
	int id;
	int max;
	public int clear;

	void Awake()
	{
		btn = GetComponent<Button>();
		btn.onClick.AddListener(() => {
			OnClicked();
		});
	}

	public void Init(ItemInfo _info, int _id)
	{
		info = _info;
		ItemSet itemset = Singleton<ScriptMgr>.Instance.GetItem(info.parts);
		ItemScript script = itemset.list[info.index];
		max = itemset.list.Count;

		image.sprite = Singleton<ScriptMgr>.Instance.GetSprite(script.image, SpritesType.ITEM);
		id = _id;
		lvStr.text = string.Format("LV.{0}", info.lv);

		Check();
	}

	public void Check()
	{
		// With clear 5, a cleared stage of 4 opens the slot (4 + 1 >= 5); a cleared stage of 3
		// does not.
		bool open = SingletonMonoBehaviour<GameOption>.Instance.clear + 1 >= clear;
		lockImage.enabled = !open;
		// btn is only assigned in Awake, so a Check that runs first leaves the button alone.
		if (null != btn)
		{
			btn.enabled = open;
		}
	}
	
	private void OnClicked()
	{
		SingletonMonoBehaviour<InvenMgrUI>.Instance.OnClicked(info);
	}

	public void Renew(ItemInfo _info)
	{
		// Runs Init again to pick up the upgraded item's sprite and level.
		Init(_info, id);
	}
}
