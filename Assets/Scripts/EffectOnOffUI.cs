/*
 * Toggle button for the effects option, where images[0] shows the on state and images[1] the off
 * state. The starting state is read from GameOption, and each click flips it, plays the click
 * sound and writes it back.
 */
using UnityEngine;
using UnityEngine.UI;

public class EffectOnOffUI : MonoBehaviour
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

        isOn = SingletonMonoBehaviour<GameOption>.Instance.IsEffOn();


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

        SingletonMonoBehaviour<GameOption>.Instance.ActiveEff(isOn);
        Active();
    }

}
