/*
 * Base for buff button panels that holds a protected CoolTimeUI list. Player assignment, auto
 * toggles and clicks are forwarded to every entry, and OnClicked fires each entry as an auto
 * click. Init is empty here and can be overridden.
 */
using System.Collections.Generic;
using UnityEngine;

public class BaseBuffMgrUI : SingletonMonoBehaviour<BaseBuffMgrUI>
{
    protected List<CoolTimeUI> buffList = new List<CoolTimeUI>();

    public virtual void Init()
    {
        
    }

    public void SetPlayer(BaseCharacter player)
    {
        buffList.ForEach(g => g.SetPlayer(player));
    }

    public void OnAutoClicked()
    {
        buffList.ForEach(g => g.OnAutoClicked());
    }

    public void OnClicked()
    {
        buffList.ForEach(g => g.OnClicked(true));
    }
}
