/*
 * Deactivates its GameObject time seconds after each enable; re-enabling cancels the pending call
 * and restarts the countdown.
 */
using UnityEngine;

public class ObjectActiveTimer : MonoBehaviour {

    public float time;

    void OnEnable()
    {
        CancelInvoke();
        Invoke("Disable", time);
    }
    void Disable()
    {
        this.gameObject.SetActive(false);
    }
}
