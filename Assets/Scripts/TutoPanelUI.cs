/*
 * Tutorial panel that hides itself on its second click and then, if isNext is set, advances
 * TutoMgr. A panel without a Button component gets no click handler.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutoPanelUI : MonoBehaviour
{
    Button btn;
    public bool isNext;
    int index;

    void Awake()
    {
        btn = GetComponent<Button>();
        if (null != btn)
        {
            btn.onClick.AddListener(() =>
            {
                OnClicked();
            });
        }
    }

    void OnClicked()
    {
        index++;

        if (index >= 2)
        {
            gameObject.SetActive(false);

            if (isNext)
                SingletonMonoBehaviour<TutoMgr>.Instance.Next();
        }
    }
}
