/*
 * Shows a value from 0 to 1 on a slider and, if a text is set, as a whole percent. For example,
 * 0.456 shows 45% because the cast drops the fraction.
 */
using UnityEngine;
using UnityEngine.UI;



public class MySliderControl : MonoBehaviour
{


    void Awake()
    {

        mySlider.value = 0;
        if (perText != null)
            perText.text = "0%";
    }
    public void Set(float v)
    {
        mySlider.value = v;
        if (perText != null) {
            float percent = v * 100.0f;
            perText.text = (int)percent + "%";
        }
    }
    public Text perText;
    public Slider mySlider;
}
