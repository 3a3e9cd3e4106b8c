/*
 * On every enable, deactivates the object after time seconds of scaled time.
 */
using UnityEngine;
using UnityEngine.UI;
public class DisableTimerUI : MonoBehaviour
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
