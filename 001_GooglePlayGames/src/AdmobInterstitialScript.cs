using UnityEngine;

public class AdmobInterstitialScript : SingletonMonoBehaviour<AdmobInterstitialScript>
{
    public void Show()
    {
        throw new System.NotImplementedException();
    }
}
