using UnityEngine;

/// <summary>
/// A boss's minion: an npc from the summon table, in the summon pools.
/// </summary>
public class Summon : Npc
{
    public override void ScriptInit()
    {
        SetScript(Singleton<ScriptMgr>.Instance.SummonCharScript[scriptIndex]);
    }

    /// <summary>
    /// Minions get no id from the mode, so each takes its own; sharing the boss's id, a minion's
    /// death would take the boss off the npc list.
    /// </summary>
    public override void NpcInit()
    {
        base.NpcInit();
        uniqueId = GetInstanceID();
    }

    protected override void ReleasePoolMgr()
    {
        ObjectPool pool = SingletonMonoBehaviour<ObjectPoolMgr>.Instance.summonList[scriptIndex];
        pool.ReleaseObject(gameObject);
    }
}
