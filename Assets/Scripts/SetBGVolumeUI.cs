/*
 * Binds a slider to background music volume: it starts at the current bgAudio volume and sends
 * each change to AudioMgr.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetBGVolumeUI : MonoBehaviour
{
    Slider slider;

    void Awake()
    {
        slider = GetComponent<Slider>();
        // The value is set before the listener is added, so this first assignment does not call
        // SetBGVolume.
        slider.value = SingletonMonoBehaviour<AudioMgr>.Instance.bgAudio.volume;
        slider.onValueChanged.AddListener((f) =>
        {
            OnChanged(f);
        });
    }

    void OnChanged(float f)
    {
        SingletonMonoBehaviour<AudioMgr>.Instance.SetBGVolume(f);
    }
}
