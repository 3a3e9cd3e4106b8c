/*
 * Step-by-step tutorial that runs until a TUTO PlayerPrefs value is saved. On Start, every button
 * under canvas is disabled except start and AttendanceCheck. Each Next shows the next child
 * TutoPanelUI and activates that step's TutoObjs. It then disables every active button under
 * canvas, and indices 1 to 3 enable a target button or grant gold. After the last panel, Next
 * re-enables the buttons and hides the manager. Finishing the last panel or quitting the app marks
 * the tutorial complete.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class TutoObjs
{
    public GameObject[] list;

    public void Active()
    {
        Array.ForEach(list, l => l.SetActive(true));
    }
}

public class TutoMgr : SingletonMonoBehaviour<TutoMgr>
{
    public Button AttendanceCheck;
    public Button start;
    TutoPanelUI[] panels;
    int index;
    int max;
    bool isComplete;
    
    Button[] btns;
    public GameObject canvas;
    public TutoObjs[] objs;
    public Button step2;
    public Button step4;
    void Awake()
    {
        var str = PlayerPrefs.GetString("TUTO");
        // Any non-empty saved value counts as finished, so the manager deactivates itself.
        isComplete = !string.IsNullOrEmpty(str);

        gameObject.SetActive(!isComplete);

        panels = GetComponentsInChildren<TutoPanelUI>();
        // objs needs at least as many entries as there are panels, because Next indexes both with
        // index.
        max = panels.Length;
        Array.ForEach(panels, p => p.gameObject.SetActive(false));

        
    }

    private void OnApplicationQuit()
    {
        Complete();
    }

    // Use this for initialization
    void Start ()
    {
        if (isComplete) return;

        btns = canvas.GetComponentsInChildren<Button>();
        Array.ForEach(btns, b => b.enabled = false);
        start.enabled = true;
        AttendanceCheck.enabled = true;

        start.onClick.AddListener(() =>
        {
            Next();
        });

        step4.onClick.AddListener(() =>
        {
            Next();
        });
    }
	
	public void Next()
    {
        if (isComplete) return;

        if(index >= max)
        {
            Array.ForEach(btns, b => b.enabled = true);
            gameObject.SetActive(false);
            Complete();
            return;
        }

        Array.ForEach(panels, p => p.gameObject.SetActive(false));
        panels[index].gameObject.SetActive(true);

        if (btns != null)
            Array.ForEach(btns, b => b.enabled = true);

        objs[index].Active();

        // Rescanning after objs[index].Active() picks up buttons that just became active, since
        // GetComponentsInChildren skips inactive children by default.
        btns = canvas.GetComponentsInChildren<Button>();
        Array.ForEach(btns, b => b.enabled = false);

        switch(index)
        {
            case 1: Step2(); break;
            case 2: Step3(); break;
            case 3: Step4(); break;
        }

        index++;
    }

    void Step2()
    {
        step2.enabled = true;
    }

    void Step3()
    {
        SingletonMonoBehaviour<ArrowMgrUI>.Instance.OnActiveBtn(0);
    }

    void Step4()
    {
        SingletonMonoBehaviour<GameOption>.Instance.AddGold(300);
        SingletonMonoBehaviour<UpgradeMgrUI>.Instance.OnActiveBtn(0);
    }

    void Complete()
    {
        isComplete = true;
        PlayerPrefs.SetString("TUTO", "COMPLETE");
        PlayerPrefs.Save();
    }
}
