using UnityEngine;

/// <summary>
/// A buff button: launches its buff row on the current player; with auto on it launches again as
/// soon as its cooldown ends.
/// </summary>
public class BuffUI : CoolTimeUI
{
    public void Init(BuffScript _buff)
    {
        buff = _buff;
        type = CoolUIType.POTION;
        image.sprite = Singleton<ScriptMgr>.Instance.GetSprite(buff.image, SpritesType.BUFF);
    }

    public override void OnClicked(bool isAutoClicked)
    {
        // The player is respawned for each stage, so the current one is taken at each launch.
        SetPlayer(SingletonMonoBehaviour<GameMgr>.Instance.GetPlayer());
        base.OnClicked(isAutoClicked);
    }

    public override void CoolEnd()
    {
        base.CoolEnd();
        if (isAuto)
        {
            OnClicked(true);
        }
    }
}
