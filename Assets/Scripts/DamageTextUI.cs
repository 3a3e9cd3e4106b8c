/*
 * Shows a damage number that fades out: Set fills in the text, and Update lowers its alpha every
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class DamageTextUI : MonoBehaviour
{
    Text text;
    int size;
    private float speed = 0.8f;
    // Use this for initialization
    void Awake()
    {
        text = GetComponent<Text>();
        // The base size is kept so Set can double it for criticals, so 24 becomes 48.
        size = text.fontSize;
    }
    public void Set(string value, Color color, bool cri = false)
    {
        text.text = value;
        text.color = (cri) ? Color.red : color;
        text.fontSize = (cri) ? size * 2 : size;
    }
    // Update is called once per frame
    void Update()
    {
        Color color = text.color;
        // At 0.8 per second, full opacity is gone after 1.25 seconds.
        color.a -= speed * Time.deltaTime;
        text.color = color;
    }
    void SizeAni()
    {
        text.fontSize /= 2;
    }
}
