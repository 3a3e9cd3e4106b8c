using UnityEngine;

/// <summary>
/// A defense wave's npc: a row of the defense table, always in defense pool 0.
/// </summary>
public class DefenseNpc : Npc
{
    public override void ScriptInit()
    {
        SetScript(Singleton<ScriptMgr>.Instance.defenseNpcScript[scriptIndex]);
    }

    /// <summary>
    /// scriptIndex is the drawn row, not the pool: DefenseGameMode takes every npc from pool 0.
    /// </summary>
    protected override void ReleasePoolMgr()
    {
        ObjectPool pool = SingletonMonoBehaviour<ObjectPoolMgr>.Instance.defenseList[0];
        pool.ReleaseObject(gameObject);
    }
}
