using UnityEngine;

public class DefenseStageMgrUI : SingletonMonoBehaviour<DefenseStageMgrUI>
{
    public void Check()
    {
        throw new System.NotImplementedException();
    }
    public void ActiveBtn(bool active)
    {
        throw new System.NotImplementedException();
    }
}
