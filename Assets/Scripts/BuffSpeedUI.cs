/*
 * A button that cycles the game's time scale from x1 up to a stored maximum and back, tinting
 * itself red above x1 and updating an optional label.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuffSpeedUI : MonoBehaviour
{
    Button btn;
    Image image;
    int clicked;
    public Text str;

    int max;
    float speed = 1f;

    void Awake()
    {
        btn = GetComponent<Button>();
        image = GetComponent<Image>();
        btn.onClick.AddListener(() => {
            OnClicked();
        });

        max = PlayerPrefs.GetInt("BUY_SPEED_MAX", 2);

        if (str)
        {
            str.text = string.Format("x{0}", speed);
        }
    }

    void OnSpd()
    {
        clicked++;
        // With max 3, clicks give speeds 2, 3, 1, 2; with max 1 or less, clicked resets every time
        // and speed stays 1.
        if (clicked >= max)
        {
            clicked = 0;
        }

        speed = clicked + 1;

        Time.timeScale = speed;

        image.color = clicked == 0 ? Color.white: Color.red;

        if (str)
        {
            str.text = string.Format("x{0}", speed);
        }
    }

    public void OnClicked()
    {
        AudioMgr.Instance.OnButtonClicked();
        OnSpd();
    }
}
