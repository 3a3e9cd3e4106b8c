/*
 * Runs a tab bar. Each child button is given its order as an index, and a click highlights that
 * button and shows the panel at the same index while hiding all the others.
 */
using UnityEngine;

public class ButtonOnOffArrMgrUI : MonoBehaviour
{
    ButtonOnOffArrUI[] btns;
    public GameObject[] panels;
    public Color color = Color.cyan;

    private void Awake()
    {
        btns = GetComponentsInChildren<ButtonOnOffArrUI>();
        for (int i = 0; i < btns.Length; i++)
        {
            btns[i].Init(i,color,this);
        }
    }

    public void OnClicked(int index)
    {
        System.Array.ForEach(btns, b =>
        {
            b.DeActive();
        });

        btns[index].Active();

        System.Array.ForEach(panels, b => 
        {
            b.SetActive(false);
        });
        panels[index].SetActive(true);
    }
}
