/*
 * Toggles game audio from a button and shows the off image whenever AudioMgr reports audio off,
 * syncing on enable and after each click.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioUI : MonoBehaviour
{
    Button btn;
    public Image off;
    void Awake()
    {
        btn = GetComponent<Button>();
        btn.onClick.AddListener(() =>
        {
            OnClicked();
        });
    }

    private void OnEnable()
    {
        off.enabled = !SingletonMonoBehaviour<AudioMgr>.Instance.IsAudioOn();
    }

    void OnClicked()
    {
        SingletonMonoBehaviour<AudioMgr>.Instance.OnButtonClicked();
        SingletonMonoBehaviour<AudioMgr>.Instance.ActiveAudio();
        // State is re-read after ActiveAudio so the icon follows whatever that call set.
        off.enabled = !SingletonMonoBehaviour<AudioMgr>.Instance.IsAudioOn();
    }
}
