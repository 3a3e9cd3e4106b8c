/*
 * On Awake, adds an HTE component and passes it str, delay, moveChar and CallbackFunc; each string
 * the callback receives replaces the Text's content.
 */
using UnityEngine;
using UnityEngine.UI;
using TelreVia;

public class TypingStringUI : MonoBehaviour
{
    Text text;
    HTE hte;
    public string str;
    public float delay = 0.05f;
    int moveChar = 1;

    // Use this for initialization
    void Awake()
    {
        text = GetComponent<Text>();
        hte = gameObject.AddComponent<HTE>();
        Typing();
    }

    public void CallbackFunc(string target)
    {
        text.text = target;
    }
    void Typing()
    {
        hte.Begin(CallbackFunc, str, delay, moveChar);
    }
}
