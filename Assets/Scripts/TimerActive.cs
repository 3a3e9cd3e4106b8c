using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Same behaviour as DisableTimerUI: hides after time seconds on each enable.
/// </summary>
public class TimerActive : MonoBehaviour
{
    public float time;
    private void OnEnable()
    {
        Invoke("Disable", time);
    }
    void Disable()
    {
        gameObject.SetActive(false);
    }
}
