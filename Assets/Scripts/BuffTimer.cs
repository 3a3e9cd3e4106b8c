/*
 * Counts down a given duration as text and a shrinking fill, then hides the fill and deactivates
 * its own object.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class BuffTimer : MonoBehaviour
{
    public Text timerText;
    public Image timerSprite;
    public float coolTime;

    public void Active(float time)
    {
        coolTime = time;
        timerSprite.enabled = true;
        StartCoroutine(UpdateTimer());
    }

    IEnumerator UpdateTimer()
    {
        float time = 0;

        while(true)
        {
            time += Time.deltaTime;

            timerText.text = (coolTime - time).ToString("F2");
            // The fill drops from 1 to 0; for example, a coolTime of 4 at time 1 gives 0.75.
            timerSprite.fillAmount = 1 - time / coolTime;

            if (time >= coolTime) break;
            yield return null;
        }

        // Resets the text and fill so the timer starts clean when Active is called again.
        timerText.text = string.Empty;
        timerSprite.fillAmount = 1;
        timerSprite.enabled = false;
        gameObject.SetActive(false);
    }
}
