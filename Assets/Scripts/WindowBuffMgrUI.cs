/*
 * Tracks on-screen buff windows. Active extends an existing window whose index, value and current
 * time all match. Otherwise it takes an object from the first window-buff pool, parents it here at
 * unit scale and adds it. DeActive and Clear only drop list entries and do not touch the objects.
 */
using System.Collections.Generic;
using UnityEngine;

public class WindowBuffMgrUI : SingletonMonoBehaviour<WindowBuffMgrUI>
{
    List<BuffWindowUI> buffList = new List<BuffWindowUI>();

    public void Active(int index, float value, Sprite image, float time)
    {
        BuffWindowUI e = buffList.Find(i => i.index == index && i.value == value && i.GetTime() == time);
        if(e)
        {
            e.ExtendTime(time);
        }
        else
        {
            ObjectPool p = SingletonMonoBehaviour<ObjectPoolMgr>.Instance.windowBuffList[0];
            GameObject g = p.GetObject();
            g.transform.SetParent(transform, false);
            g.transform.localScale = Vector3.one;
            BuffWindowUI b = g.GetComponent<BuffWindowUI>();
            b.Set(index, value, image, time);
            buffList.Add(b);
        }
    }

    public void DeActive(BuffWindowUI buff)
    {
        buffList.Remove(buff);
    }

    public void Clear()
    {
        buffList.Clear();
    }
}
