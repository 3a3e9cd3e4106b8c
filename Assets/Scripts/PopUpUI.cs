/*
 * Simple message popup: Set fills in its text, and the button hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUpUI : MonoBehaviour
{
    public Text str;
    public Button btn;

    private void Awake()
    {
        btn.onClick.AddListener(() =>
        {
            OnClicked();
        });
    }

    void OnClicked()
    {
        gameObject.SetActive(false);
    }

    public void Set(string s)
    {
        str.text = s;
    }
}
