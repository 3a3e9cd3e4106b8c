using UnityEngine;

public class UImgr : SingletonMonoBehaviour<UImgr>
{
    public Transform canvas;
    public Transform popPosition;
    public Transform goldDest;
    public Transform rubyDest;
    public Transform emeraldDest;
    public Transform diaDest;
    public void ShowEx(string s)
    {
        throw new System.NotImplementedException();
    }
    public void ShowNewItem(Sprite sprite, string title, string ex)
    {
        throw new System.NotImplementedException();
    }
    public void ShowGetChaReward(Sprite sprite, string s)
    {
        throw new System.NotImplementedException();
    }
    public void ShowGetRankReward(int ranking, int reward)
    {
        throw new System.NotImplementedException();
    }
    public void SetReward(int gold, int ruby, int emerald, int dia)
    {
        throw new System.NotImplementedException();
    }
    public void SetBossHpbar(float rate)
    {
        throw new System.NotImplementedException();
    }
    public void ActiveBossHpbar(bool active)
    {
        throw new System.NotImplementedException();
    }
    public void ActiveUserPanel(int index)
    {
        throw new System.NotImplementedException();
    }
    public void GetGold()
    {
        throw new System.NotImplementedException();
    }
    public void FadeIn(System.Action func, float time)
    {
        throw new System.NotImplementedException();
    }
    public void FadeOut(System.Action func, float time)
    {
        throw new System.NotImplementedException();
    }
}
