using UnityEngine;

public class BossUI : MonoBehaviour
{
    public void Init(StageScript script)
    {
        throw new System.NotImplementedException();
    }
    public void Check()
    {
        throw new System.NotImplementedException();
    }
    public void ActiveBtn(bool active)
    {
        throw new System.NotImplementedException();
    }
}
