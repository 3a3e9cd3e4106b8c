/*
 * Shows a Unity rewarded ad and runs the success or failure callback from its result; a failed ad
 * is passed on to AdmobRewardScript with the same callbacks.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsRewarded : SingletonMonoBehaviour<UnityAdsRewarded>
{
    System.Action func;
    System.Action failedfunc;
    ShowOptions _ShowOpt = new ShowOptions();
    void Awake()
    {
        _ShowOpt.resultCallback = OnAdsShowResultCallBack;
    }

    private void OnAdsShowResultCallBack(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                func();
                break;

            case ShowResult.Skipped:
                failedfunc();
                break;

            case ShowResult.Failed:
                SingletonMonoBehaviour<AdmobRewardScript>.Instance.Show(func,failedfunc);
                break;
        }
    }

    public void OnShowAds(System.Action fun, System.Action failedfun)
    {
        func = fun;
        failedfunc = failedfun;

        // Players with the ad-skip purchase get the reward at once and no ad is shown.
        string str = PlayerPrefs.GetString("AD_SKIP");
        if (!string.IsNullOrEmpty(str))
        {
            func();
            return;
        }

        Advertisement.Show(null, _ShowOpt);
    }
}
