using UnityEngine;

public class Projectile : MonoBehaviour
{
    public void ReleaseObject()
    {
        throw new System.NotImplementedException();
    }
}
