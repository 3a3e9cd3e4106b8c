/*
 * Once the AUTO_MAKE upgrade has a level, a coroutine counts frame time up to the upgrade's
 * interval and fills the image with the progress. At the end of each interval it asks InvenMakeUI
 * to make items. Active starts this loop at most once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AutoMakeMgrUI : SingletonMonoBehaviour<AutoMakeMgrUI>
{
    public Image image;
    bool isActive;

    void Awake ()
    {
        image.fillAmount = 0;
        int lv = Singleton<UpgradeMgr>.Instance.GetLv(UpgradeType.AUTO_MAKE);
        if (lv > 0)
            Active();
    }

    public void Active()
    {
        // Repeated calls return here, so only one Make coroutine ever runs.
        if (isActive) return;
        isActive = true;

        StartCoroutine("Make");
    }

    IEnumerator Make()
    {
        float time = 0;
        float max = Singleton<UpgradeMgr>.Instance.GetValue(UpgradeType.AUTO_MAKE);
        while(true)
        {
            time += Time.deltaTime;
            // The interval is read again after each cycle so upgrades bought meanwhile take
            // effect.
            if(time >= max)
            {
                time = 0;
                max = Singleton<UpgradeMgr>.Instance.GetValue(UpgradeType.AUTO_MAKE);

                // Makes one item per frame until Make returns false.
                while(true)
                {
                    if (!InvenMakeUI.Instance.Make()) break;
                    yield return null;
                }
            }

            // With max 5 and time 2.5 the image is half filled; time resets to 0 after each cycle,
            // so the fill restarts from empty.
            image.fillAmount = time / max;

            yield return null;
        }
    }
}
