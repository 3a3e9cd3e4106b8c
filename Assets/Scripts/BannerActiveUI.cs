/*
 * Ties a banner ad's visibility to this object, showing it while the object is enabled and hiding
 * it when disabled.
 */
using UnityEngine;

public class BannerActiveUI : MonoBehaviour
{
    private void OnEnable()
    {
        SingletonMonoBehaviour<AdmobBannerScript>.Instance.Show();
    }

    private void OnDisable()
    {
        SingletonMonoBehaviour<AdmobBannerScript>.Instance.Hide();
    }
}
