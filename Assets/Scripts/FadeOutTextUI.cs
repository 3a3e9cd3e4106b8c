/*
 * One-shot fading message. NotifyMsg activates the object and starts lowering the text alpha by
 * speed per second. When alpha reaches zero, the object deactivates itself. OnDisable then
 * restores full alpha and clears the busy flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FadeOutTextUI : MonoBehaviour
{
    Text text;
    public float speed;
    bool isIng;

    void Awake()
    {
        text = GetComponent<Text>();
    }

    public void NotifyMsg(string str)
    {
        gameObject.SetActive(true);
        // While a fade is running, new messages are dropped rather than replacing the text.
        if (!isIng)
        {
            text.text = str;
            StartCoroutine(StartFade());
        }
        isIng = true;
    }

    private void OnDisable()
    {
        isIng = false;
        Color color = text.color;
        color.a = 1;
        text.color = color;
    }

    IEnumerator StartFade()
    {
        var color = text.color;
        while (true)
        {
            color.a -= speed * Time.deltaTime;
            text.color = color;
            if (color.a <= 0)
            {
                gameObject.SetActive(false);
                break;
            }
            yield return null;
        }
    }
}
