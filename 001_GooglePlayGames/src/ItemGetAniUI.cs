using UnityEngine;

public class ItemGetAniUI : MonoBehaviour
{
    public void Init(Sprite sprite, Vector3 position)
    {
        throw new System.NotImplementedException();
    }
}
