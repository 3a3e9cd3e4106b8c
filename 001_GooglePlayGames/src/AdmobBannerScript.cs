using UnityEngine;

public class AdmobBannerScript : SingletonMonoBehaviour<AdmobBannerScript>
{
    public void Show()
    {
        throw new System.NotImplementedException();
    }
    public void Hide()
    {
        throw new System.NotImplementedException();
    }
    public void Disable()
    {
        throw new System.NotImplementedException();
    }
}
