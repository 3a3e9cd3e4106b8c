/*
 * Builds one button per arrow tier under parent and shows only the tiers whose ARROW_GET
 * preference holds a non-empty string, then refreshes that visibility each time the panel is
 * enabled.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ArrowSCBtnMgrUI : MonoBehaviour
{
	public Transform parent;

	List<ArrowSCBtnUI> uis = new List<ArrowSCBtnUI>();

	void Awake()
	{
		List<ArrowScript> scs = Singleton<ScriptMgr>.Instance.ArrowScript;
		for (int i = 0; i < scs.Count; i++)
		{
			GameObject work = SingletonMonoBehaviour<Resource>.Instance.Instantiate("UI/ArrowSCBtn");
			work.transform.SetParent(parent, false);
			ArrowSCBtnUI script = work.GetComponent<ArrowSCBtnUI>();
			script.Init(scs[i]);
			uis.Add(script);

			// Any non-empty stored value shows the button; only a missing or empty key hides it.
			string key = "ARROW_GET" + scs[i].index;
			string value = PlayerPrefs.GetString(key);
			bool isGet = !string.IsNullOrEmpty(value);
			script.gameObject.SetActive(isGet);
		}
	}

	void OnEnable()
	{
		for (int i = 0; i < uis.Count; i++)
		{
			// Keyed by list position i, which is the order the buttons were added in Awake.
			string key = "ARROW_GET" + i;
			string value = PlayerPrefs.GetString(key);
			bool isGet = !string.IsNullOrEmpty(value);
			uis[i].gameObject.SetActive(isGet);
		}
	}
}
