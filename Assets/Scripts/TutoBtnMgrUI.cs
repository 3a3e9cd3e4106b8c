using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Walks the player through orderBtns in sequence. Awake disables every button and then enables
/// only the first, with its ColorFadeUI highlight, and each click moves the highlight to the next
/// button.
/// </summary>
public class TutoBtnMgrUI : MonoBehaviour
{
    public Button[] allBtns;
    public List<Button> orderBtns;

    protected int index;
    // Use this for initialization
    protected virtual void Awake()
    {
        System.Array.ForEach(allBtns, a =>
        {
            a.enabled = false;
        });
        orderBtns.ForEach(a =>
        {
            a.enabled = false;
        });
        orderBtns.ForEach(a =>
        {
            a.onClick.AddListener(() =>
            {
                OnClicked();
            });
        });

        orderBtns[index].enabled = true;
        orderBtns[index].GetComponent<ColorFadeUI>().enabled = true;
    }
    /// <summary>
    /// All order buttons share this handler. Disabled Button components ignore clicks, so only the
    /// current step advances. After the last step, index equals Count and no button stays enabled.
    /// </summary>
    protected void OnClicked()
    {
        orderBtns[index].enabled = false;
        orderBtns[index].GetComponent<ColorFadeUI>().enabled = false;
        index++;
        if (orderBtns.Count > index)
        {
            orderBtns[index].enabled = true;
            orderBtns[index].GetComponent<ColorFadeUI>().enabled = true;
        }
    }

}
