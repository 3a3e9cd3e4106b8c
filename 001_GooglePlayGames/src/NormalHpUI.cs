using UnityEngine;

public class NormalHpUI : MonoBehaviour
{
    public void Set(float rate)
    {
        throw new System.NotImplementedException();
    }
}
