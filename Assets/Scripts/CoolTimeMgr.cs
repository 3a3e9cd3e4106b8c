/*
 * Central cooldown ticker. Add registers a countdown under a CoolUIType and index. Each frame,
 * Update lowers every countdown by the frame time and pushes the remaining time to its CoolTimeUI.
 * At zero or below it calls CoolEnd and drops the entry. Remove cancels matching entries without
 * notifying their UI.
 */
using System.Collections.Generic;
using UnityEngine;

public class CoolTimeInfo
{
    public int index;
    public float currtime;
    public float scriptTime;
    public CoolTimeUI ui;
}

public class CollTimerMgr : SingletonMonoBehaviour<CollTimerMgr>
{
    public Dictionary<CoolUIType, List<CoolTimeInfo>> coolmap = new Dictionary<CoolUIType, List<CoolTimeInfo>>();

    void Awake()
    {
        int len = System.Enum.GetValues(typeof(CoolUIType)).Length;
        for (int i = 0; i < len; i++)
        {
            // Keys are 0 to count minus one cast to the enum, so a lookup by type succeeds only
            // when the CoolUIType values are exactly those integers.
            coolmap.Add((CoolUIType)i, new List<CoolTimeInfo>());
        }
    }

    private void Update()
    {
        for (int i = 0; i < coolmap.Count; i++)
        {
            var list = coolmap[(CoolUIType)i];
            // k advances only when nothing was removed, because RemoveAt shifts the next entry
            // into slot k.
            for (int k = 0; k < list.Count; )
            {
                var cool = list[k];
                cool.currtime -= Time.deltaTime;

                if (null != cool.ui)
                    cool.ui.Cool(cool.currtime);

                if (cool.currtime <= 0)
                {
                    if (null != cool.ui)
                        cool.ui.CoolEnd();

                    list.RemoveAt(k);
                }
                else
                    ++k;
            }
        }
    }

    public void Add(CoolUIType type, int index, float time, CoolTimeUI ui)
    {
        CoolTimeInfo info = new CoolTimeInfo();
        info.index = index;
        info.scriptTime = time;
        info.currtime = time;
        info.ui = ui;

        List<CoolTimeInfo> list = coolmap[type];
        list.Add(info);
    }

    public void Remove(CoolUIType type, int index)
    {
        List<CoolTimeInfo> list = coolmap[type];
        list.RemoveAll(l => l.index == index);
    }
}
