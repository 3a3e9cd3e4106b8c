/*
 * Short-lived text popup. Each Set call shows the text and restarts a one-second countdown. When
 * it runs out, Update deactivates the object unless noDisable is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExTextUI : MonoBehaviour
{
    public Text str;
    float time = 1f;
    float maxtime = 1f;
    bool noDisable;

    public void Set(string s, Color color)
    {
        str.text = s;
        str.color = color;
        time = maxtime;
    }

    public void Set(string s)
    {
        str.text = s;
        time = maxtime;
    }

    void Update()
    {
        time -= Time.deltaTime;
        if (time <= 0 && !noDisable)
        {
            Disable();
        }
    }

    void Disable()
    {
        gameObject.SetActive(false);
    }
}
