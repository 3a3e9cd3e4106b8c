using System.Collections;
using UnityEngine;

/// <summary>
/// Normal stage: the stage's spawn rows come in one npc a second; when all of them are dead the
/// stage clears and the next stage starts after the ready time.
/// </summary>
public class NormalGameMode : BaseGameMode
{
    private int remain;

    public NormalGameMode()
    {
        mode = GameModeType.NORMAL;
    }

    public override void Init()
    {
        base.Init();
        SetStageName();
        SingletonMonoBehaviour<BoxSpawnMgr>.Instance.Spawn();
        SingletonMonoBehaviour<UImgr>.Instance.ActiveBossHpbar(false);
        SingletonMonoBehaviour<UImgr>.Instance.ActiveUserPanel(0);
        SpawnChar();
    }

    /// <summary>
    /// Stages past the table's last row play that row.
    /// </summary>
    private StageScript GetScript()
    {
        var list = Singleton<ScriptMgr>.Instance.stageScript;
        return list[Mathf.Min(SingletonMonoBehaviour<GameOption>.Instance.stage, list.Count - 1)];
    }

    private void SetStageName()
    {
        string name = SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage(GetScript().name);
        SingletonMonoBehaviour<StageMgr>.Instance.SetStageName(string.Format("{0} {1}", name, SingletonMonoBehaviour<GameOption>.Instance.stage + 1));
    }

    public override void GameStart()
    {
        StageScript script = GetScript();
        remain = 0;
        script.list.ForEach(s => remain += s.count);
        base.GameStart();
        StartCoroutine(WaveInit(script));
    }

    private IEnumerator WaveInit(StageScript script)
    {
        foreach (SpawnScript spawn in script.list)
        {
            for (int i = 0; i < spawn.count; i++)
            {
                SpawnNpc(spawn);
                remain--;
                yield return new WaitForSeconds(1f);
            }
        }
    }

    /// <summary>
    /// The npc's level is drawn from the row's min to max, capped by the multiplier table.
    /// </summary>
    private void SpawnNpc(SpawnScript spawn)
    {
        ObjectPool pool = SingletonMonoBehaviour<ObjectPoolMgr>.Instance.GetNpc(spawn.index);
        Npc npc = pool.GetObject().GetComponent<Npc>();
        npc.position = GetSpawnPosition(SingletonMonoBehaviour<StageMgr>.Instance.npcPoint.position);
        int max = Singleton<ScriptMgr>.Instance.npcMultiScript.Count - 1;
        npc.level = Mathf.Min(Util.Rand(spawn.min, spawn.max + 1), max);
        npc.Initialize();
        npc.uniqueId = idPool.PopId();
    }

    public override bool IsEndSpawn()
    {
        return remain <= 0 && SingletonMonoBehaviour<GameMgr>.Instance.npcList.Count == 0;
    }

    public override void Clear()
    {
        base.Clear();
        Singleton<QuestMgr>.Instance.Add(QuestType.STAGE_CLEAR);
        int next = SingletonMonoBehaviour<GameOption>.Instance.stage + 1;
        SingletonMonoBehaviour<GameOption>.Instance.StageClear(next);
        SingletonMonoBehaviour<GameOption>.Instance.SetStage(next);
        SetStageName();
        SingletonMonoBehaviour<GameMgr>.Instance.Next();
    }

    /// <summary>
    /// The same stage is played again after the fade.
    /// </summary>
    public override void Failed()
    {
        base.Failed();
        SingletonMonoBehaviour<GameMgr>.Instance.StageSelect();
    }
}
