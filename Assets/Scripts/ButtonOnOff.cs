/*
 * Button handlers that play the click sound, then either toggle each target or show targets and
 * hide deTargets.
 */
using UnityEngine;

public class ButtonOnOff : MonoBehaviour
{
    public GameObject[] targets;
    public GameObject[] deTargets;

    public void ActiveTarget() ///타겟 온
    {
        SingletonMonoBehaviour<AudioMgr>.Instance.OnButtonClicked();
        // Toggles instead of forcing on, so a second click hides the targets again.
        System.Array.ForEach(targets, t => t.SetActive(!t.activeSelf));
    }

    public void ActiveAndDeActiveTarget()///타겟 온 디타겟 오프
    {
        SingletonMonoBehaviour<AudioMgr>.Instance.OnButtonClicked();
        System.Array.ForEach(targets, t => t.SetActive(true));
        System.Array.ForEach(deTargets, t => t.SetActive(false));
    }
}
