using UnityEngine;

public class DiaGiftUI : MonoBehaviour
{
    public void Init(DiaGiftScript script)
    {
        throw new System.NotImplementedException();
    }
}
