/*
 * One tab button. It keeps the index, highlight colour and manager passed to Init, forwards clicks
 * to the manager with its index, and is tinted by Active or reset to white by DeActive.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonOnOffArrUI : MonoBehaviour
{
    Image image;
    Button btn;

    int id;
    ButtonOnOffArrMgrUI mgrUI;
    Color color = Color.cyan;

    private void Awake()
    {
        image = GetComponent<Image>();
        btn = GetComponent<Button>();
        btn.onClick.AddListener(() =>
        {
            OnClicked();
        });
    }

    public void Init(int _id,Color c,ButtonOnOffArrMgrUI _mgrUI)
    {
        id = _id;
        color = c;
        mgrUI = _mgrUI;
    }


    public void DeActive()
    {
        image.color = Color.white;
    }

    public void Active()
    {
        image.color = color;
    }

    public void OnClicked()
    {
        SingletonMonoBehaviour<AudioMgr>.Instance.OnButtonClicked();
        mgrUI.OnClicked(id);
    }
}
