using UnityEngine;

public class Box : MonoBehaviour
{
    public void Initialize()
    {
        throw new System.NotImplementedException();
    }
    public void ReleasePoolMgr()
    {
        throw new System.NotImplementedException();
    }
}
