/*
 * Opens the mercenary panel by activating its GameObject when ShowMercenary is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageSceneMgr : SingletonMonoBehaviour<StageSceneMgr> {

    public GameObject mercenaryPanel;

    public void ShowMercenary()
    {
        mercenaryPanel.SetActive(true);
    }
}
