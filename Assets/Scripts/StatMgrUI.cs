/*
 * On Awake, instantiates one "UI/StatBtn" per StatScript entry, parents it under parent keeping
 * its local layout, and initialises it with that entry.
 */
using System.Collections.Generic;
using UnityEngine;

public class StatMgrUI : MonoBehaviour 
{
	public Transform parent;

	private List<StatUI> uis = new List<StatUI>();

	private void Awake()
	{
		List<StatScript> scr = ScriptMgr.Instance.StatScript; 
		for (int i = 0; i < scr.Count; i++)
		{
			GameObject obj = Resource.Instance.Instantiate("UI/StatBtn");
			obj.transform.SetParent(parent, false);

			StatUI ui = obj.GetComponent<StatUI>();
			ui.Init(scr[i]);

			uis.Add(ui);
		}
	}
}
