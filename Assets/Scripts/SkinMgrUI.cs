/*
 * Singleton that builds one skin button per character script on Awake and sends a clicked button's
 * character index to the shared detail panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkinMgrUI : SingletonMonoBehaviour<SkinMgrUI>
{
	public Transform parent;

	public SkinInfoUI infoUI;

	private List<SkinUI> uis = new List<SkinUI>();

	private void Awake()
	{
		List<CharScript> scr = ScriptMgr.Instance.charScript; 
		for (int i = 0; i < scr.Count; i++)
		{
			// Buttons are created only here, so later changes to charScript do not add or remove
			// any.
			GameObject obj = Resource.Instance.Instantiate("UI/SkinBtn");
			obj.transform.SetParent(parent, false);

			SkinUI ui = obj.GetComponent<SkinUI>();
			ui.Init(scr[i]);

			uis.Add(ui);
		}
	}

	public void OnClicked(int index)
	{
		this.infoUI.Set(index);
	}
}
