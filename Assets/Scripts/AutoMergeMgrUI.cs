/*
 * Runs automatic arrow merging once the AUTO_MERGE upgrade has a level above zero, with image
 * filling as progress toward the next merge. Make accumulates frame time up to the upgrade value
 * and starts Merge when it is reached. It re-reads that value each cycle, so an upgrade takes
 * effect from the next cycle. Merge walks the inventory counts and merges each unlocked slot while
 * it holds at least two.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AutoMergeMgrUI : SingletonMonoBehaviour<AutoMergeMgrUI>
{
    public Image image;
    bool isActive;

    void Awake()
    {
        image.fillAmount = 0;
        int lv = Singleton<UpgradeMgr>.Instance.GetLv(UpgradeType.AUTO_MERGE);
        if (lv > 0)
            Active();
    }

    public void Active()
    {
        // This guard keeps a second call from starting another timer loop.
        if (isActive) return;
        isActive = true;

        StartCoroutine("Make");
    }

    IEnumerator Make()
    {
        float time = 0;
        float max = Singleton<UpgradeMgr>.Instance.GetValue(UpgradeType.AUTO_MERGE);
        while (true)
        {
            time += Time.deltaTime;
            if (time >= max)
            {
                time = 0;
                max = Singleton<UpgradeMgr>.Instance.GetValue(UpgradeType.AUTO_MERGE);
               
                StartCoroutine("Merge");
            }

            image.fillAmount = time / max;
            yield return null;
        }
    }

    IEnumerator Merge()
    {
        var list = Singleton<InvenMgr>.Instance.arrowList;
        int max = Singleton<ScriptMgr>.Instance.ArrowScript.Count;
        for (int i = 0; i < list.Count; i++)
        {
            var isLock = Convert.ToBoolean(PlayerPrefs.GetString("ARROW_LOCKED" + i, "FALSE"));
            if (isLock) continue;
            // The last arrow type has no next entry in ArrowScript to merge into, so it is
            // skipped.
            if (i + 1 >= max) continue;
            while(true)
            {
                var value = list[i];
                if (value < 2) break;
                Singleton<InvenMgr>.Instance.MergeArrow(i);
                ArrowMgrUI.Instance.Renew();

                var arrow = Singleton<ScriptMgr>.Instance.ArrowScript[i + 1];
                var str = string.Format("+{0}", LanguageMgr.Instance.GetLanguageArrow(arrow.name));
                UImgr.Instance.ShowEx(str);
                // Waiting one frame per merge spreads the refreshes and notices across frames.
                yield return null;
            }
        }
    }
}
