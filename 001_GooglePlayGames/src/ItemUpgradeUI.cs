using UnityEngine;

public class ItemUpgradeUI : MonoBehaviour
{
    public void Set(ItemInfo info)
    {
        throw new System.NotImplementedException();
    }
}
