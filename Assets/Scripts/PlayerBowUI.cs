/*
 * Init shows the equipped weapon's sprite, looking up its item script by inventory index and the
 * sprite by that script's image.
 */
using UnityEngine;

public class PlayerBowUI : MonoBehaviour
{
    SpriteRenderer sr;

    void Awake()
    {
        sr = GetComponent<SpriteRenderer>();
    }

    public void Init()
    {
        ItemInfo info = InvenMgr.Instance.GetWeapon();
        ItemScript script = ScriptMgr.Instance.GetItemScript(ItemParts.WEAPON, info.index);
        sr.sprite = ScriptMgr.Instance.GetSprite(script.image, SpritesType.ITEM);
    }
}
