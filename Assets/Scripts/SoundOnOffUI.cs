/*
 * Toggle button for sound, where images[0] shows on and images[1] off. The starting state comes
 * from AudioMgr. Each click flips the local flag, tells AudioMgr to toggle audio, and saves the
 * new state as "True" or "False" under OPTION_SOUND.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class SoundOnOffUI : MonoBehaviour
{
    Button btn;
    bool isOn;
    public Image[] images;
    
    void Awake()
    {
        btn = GetComponent<Button>();
        btn.onClick.AddListener(() =>
        {
            OnClicked();
        });

        isOn = SingletonMonoBehaviour<AudioMgr>.Instance.IsAudioOn();

        Active();
    }

    void Active()
    {
        System.Array.ForEach(images, i =>
        {
            i.enabled = false;
        });

        if (isOn)
        {
            images[0].enabled = true;
        }
        else
        {
            images[1].enabled = true;
        }
    }

    void OnClicked()
    {
        isOn = !isOn;
        SingletonMonoBehaviour<AudioMgr>.Instance.OnButtonClicked();

        SingletonMonoBehaviour<AudioMgr>.Instance.ActiveAudio();
        Active();

        PlayerPrefs.SetString("OPTION_SOUND", isOn.ToString());
        PlayerPrefs.Save();
    }
}
