using UnityEngine;

public class AdmobRewardScript : SingletonMonoBehaviour<AdmobRewardScript>
{
    public void Show(System.Action onReward, System.Action onFail)
    {
        throw new System.NotImplementedException();
    }
}
