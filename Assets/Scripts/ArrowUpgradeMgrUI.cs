/*
 * Builds one upgrade row per arrow tier and shows only the tiers marked obtained, checking
 * visibility again whenever the panel is enabled.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ArrowUpgradeMgrUI : SingletonMonoBehaviour<ArrowUpgradeMgrUI>
{
	public Transform parent;
	
	List<ArrowUpgradeUI> uis = new List<ArrowUpgradeUI>();

	void Awake()
	{
		List<ArrowScript> scs = Singleton<ScriptMgr>.Instance.ArrowScript;
		for (int i = 0; i < scs.Count; i++)
		{
			GameObject work = SingletonMonoBehaviour<Resource>.Instance.Instantiate("UI/ArrowUpgradeBtn");
			work.transform.SetParent(parent, false);
			ArrowUpgradeUI script = work.GetComponent<ArrowUpgradeUI>();
			script.Init(scs[i]);
			uis.Add(script);

			// The stored text is parsed as a bool. A missing key gives "false"; MakingArrow and
			// MergeArrow write "true".
			bool isGet = System.Convert.ToBoolean(PlayerPrefs.GetString("ARROW_GET" + scs[i].index, "false"));
			script.gameObject.SetActive(isGet);
		}	
	}

	void OnEnable()
	{
		for(int i=0; i<uis.Count; i++)
		{
			// Keyed by list position i, matching the order rows were added in Awake.
			bool isGet = System.Convert.ToBoolean(PlayerPrefs.GetString("ARROW_GET" + i, "false"));
			uis[i].gameObject.SetActive(isGet);
		}
	}
}
