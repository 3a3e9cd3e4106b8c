/*
 * Buff button with a cooldown overlay. A click disables the button and shows the buff in
 * WindowBuffMgrUI. It also registers a cooldown with CollTimerMgr and launches the buff on the
 * player. CollTimerMgr then calls Cool every frame, and CoolEnd re-enables the button. buff and
 * player must be assigned before the first click.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoolTimeUI : MonoBehaviour
{
    public Image whiteImage;
    public Image image;
    protected Button btn;
    protected BuffScript buff;
    protected BaseCharacter player;
    protected CoolUIType type;
    protected bool isAuto;

    void Awake()
    {
        btn = GetComponent<Button>();
        btn.onClick.AddListener(() =>
        {
            OnClicked(false);
        });
    }

    public void OnAutoClicked()
    {
        isAuto = !isAuto;
        // Turning auto on fires at once only when the button is not cooling down, since
        // btn.enabled doubles as the ready flag.
        if (isAuto && btn.enabled)
            OnClicked(true);
    }

    public virtual void SetPlayer(BaseCharacter _player)
    {
        player = _player;
    }

    public void Cool(float f)
    {
        // 최대 쿨시간에서 현재 쿨시간을 빼서 비율을 얻는다.
        // With no cooldown of its own, the buff cools for its duration, as in OnClicked.
        float cool = buff.cooltime > 0 ? buff.cooltime : buff.time;
        // For example, a cooltime of 10 with 4 remaining gives a fill of (10 - 4) / 10 = 0.6.
        image.fillAmount = (cool - f) / cool;
    }

    void ActiveCollImage()
    {
        whiteImage.enabled = true;
        Invoke("DisableCoolImage", 0.1f);
    }

    void DisableCoolImage()
    {
        whiteImage.enabled = false;
    }

    public virtual void CoolEnd()
    {
        btn.enabled = true;
        image.fillAmount = 1;
    }

    public virtual void OnClicked(bool isAutoClicked)
    {
        btn.enabled = false;

        float time = buff.time;
        float cool = buff.cooltime > 0 ? buff.cooltime : time;
        float value = buff.value;
        SingletonMonoBehaviour<WindowBuffMgrUI>.Instance.Active(buff.index, value, image.sprite, time);
        SingletonMonoBehaviour<CollTimerMgr>.Instance.Add(type, buff.index, cool, this);
        player.LaunchBuff(buff.index, time, value);
    }
}
