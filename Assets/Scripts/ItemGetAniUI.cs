using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The picture of a newly got item, shown by effect 13 where it was got.
/// </summary>
public class ItemGetAniUI : MonoBehaviour
{
    public Image image;

    public void Init(Sprite sprite, Vector3 position)
    {
        image.sprite = sprite;
        transform.position = position;
    }
}
