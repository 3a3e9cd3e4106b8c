using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows pushed dialogs one at a time on its panel. An answer hides the panel, reports to the
/// dialog's callback and shows the next one waiting.
/// </summary>
public class DialogManager : SingletonMonoBehaviour<DialogManager>
{
    public GameObject panel;
    public Text title;
    public Text message;
    public Button yes;
    public Button no;

    Queue<DialogData> queue = new Queue<DialogData>();
    Action<bool> callback;

    void Awake()
    {
        yes.onClick.AddListener(() => Answer(true));
        no.onClick.AddListener(() => Answer(false));
        panel.SetActive(false);
    }

    public void Push(DialogData data)
    {
        queue.Enqueue(data);
        if (!panel.activeSelf)
            Show();
    }

    void Show()
    {
        var data = queue.Dequeue();
        title.text = message.text = "";
        callback = null;
        var confirm = data as DialogDataConfirm;
        if (confirm != null)
        {
            title.text = confirm.Title;
            message.text = confirm.Message;
            callback = confirm.Callback;
        }
        var ranking = data as DialogDataRanking;
        if (ranking != null)
        {
            title.text = ranking.Title;
            message.text = ranking.Score + "\n" + ranking.rankings;
            callback = ranking.Callback;
        }
        // Only a confirm asks; the others have one button to close them.
        no.gameObject.SetActive(data.Type == DialogType.Confirm);
        panel.SetActive(true);
    }

    void Answer(bool yn)
    {
        panel.SetActive(false);
        if (callback != null)
            callback(yn);
        if (queue.Count > 0 && !panel.activeSelf)
            Show();
    }
}
