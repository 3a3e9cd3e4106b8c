using UnityEngine;

/// <summary>
/// A buff button: launches its buff row on the current player; with auto on it launches again once
/// its cooldown ends.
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

    // Launched from the frame rather than from CoolEnd, so a buff with no cooldown waits a frame.
    void Update()
    {
        if (isAuto && btn.enabled)
        {
            OnClicked(true);
        }
    }
}
