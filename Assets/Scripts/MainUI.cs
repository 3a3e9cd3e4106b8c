/*
 * On wake, enables the tutorial object and runs the rank reward check.
 */
using UnityEngine;

public class MainUI : MonoBehaviour
{
    public TutoMgr tutoMgr;

    void Awake()
    {
        tutoMgr.gameObject.SetActive(true);
        GetRankReward.Instance.CheckReward();
    }
}
