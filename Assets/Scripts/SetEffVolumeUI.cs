/*
 * Binds a slider to sound-effect volume: it starts at the current effectAudio volume and sends
 * each change to AudioMgr.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetEffVolumeUI : MonoBehaviour
{
    Slider slider;

    void Awake()
    {
        slider = GetComponent<Slider>();
        // The value is set before the listener is added, so this first assignment does not call
        // SetEffVolume.
        slider.value = SingletonMonoBehaviour<AudioMgr>.Instance.effectAudio.volume;
        slider.onValueChanged.AddListener((f) =>
        {
            OnChanged(f);
        });
    }

    void OnChanged(float f)
    {
        SingletonMonoBehaviour<AudioMgr>.Instance.SetEffVolume(f);
    }
}
