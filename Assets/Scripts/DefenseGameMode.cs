/*
 * Runs a timed defense stage for the stage index in GameOption. Init shows the timer, builds a
 * localized stage title and spawns the player character. GameStart then launches two coroutines.
 * WaveInit spawns a DefenseNpc every one to two seconds for as long as it runs. Timer counts down
 * Define.MAX_DEFENSE_TIME and then calls GameMgr.StageClear. Clear saves a clear flag and a
 * cooldown end time in PlayerPrefs, and both Clear and Failed return to normal mode at
 * GameOption.prevStage.
 */
using UnityEngine;
using System.Collections;

public class DefenseGameMode : BaseGameMode
{
    private int stage;

    public DefenseGameMode()
    {
        mode = GameModeType.DEFENSE;
    }

    public override void Init()
    {
        SingletonMonoBehaviour<DefenseStageMgrUI>.Instance.ActiveBtn(false);
        base.Init();

        SingletonMonoBehaviour<StageMgr>.Instance.ActiveTimer(true);

        stage = SingletonMonoBehaviour<GameOption>.Instance.stage;

        string defenseLan = SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage("디펜스");
        string stageLan = SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage("단계");
        // The stored stage index is zero-based but the title shows it one-based: stage 2 puts the
        // two looked-up words around 3.
        string stageName = string.Format("{0} {1}{2}", defenseLan, stage + 1, stageLan);
        SingletonMonoBehaviour<StageMgr>.Instance.SetStageName(stageName);
        SingletonMonoBehaviour<BoxSpawnMgr>.Instance.Stop();
        SingletonMonoBehaviour<UImgr>.Instance.ActiveBossHpbar(false);
        SingletonMonoBehaviour<UImgr>.Instance.ActiveUserPanel(0);
        SpawnChar();
    }

    private IEnumerator WaveInit()
    {
        // x and y are the shortest and longest wait, in seconds, between two spawns.
        Vector2 time = new Vector2(1, 2);

        // The loop has no exit condition, so spawning continues until this coroutine is stopped
        // from outside.
        while (true) {
            StageScript script = Singleton<ScriptMgr>.Instance.defenseStageScript[stage];

            // The script is read again on every pass, and only the first spawn entry is used.
            SpawnScript spawn = script.list[0];
            int index = Util.Rand(spawn.min, spawn.max + 1);

            StartCoroutine("SpawnNpc", index);
            float t = Util.Rand(time.x, time.y);
            yield return new WaitForSeconds(t);
        }

    }

    private void SpawnNpc(int index)
    {
        // Pool 0 serves every stage; only scriptIndex changes from one spawn to the next.
        ObjectPool pool = SingletonMonoBehaviour<ObjectPoolMgr>.Instance.GetDefenseNpc(0);
        var o = pool.GetObject();
        DefenseNpc npc = o.GetComponent<DefenseNpc>();
        npc.position = SingletonMonoBehaviour<StageMgr>.Instance.npcPoint.position;
        npc.scriptIndex = index;
        npc.Initialize();

        // The NPC's unique id is popped from idPool after Initialize has run.
        npc.uniqueId = idPool.PopId();
    }

    public override void GameStart()
    {
        base.GameStart();
        stage = SingletonMonoBehaviour<GameOption>.Instance.stage;
        // Both coroutines are started by name, so StopCoroutine with the same string can stop
        // them.
        StartCoroutine("WaveInit");
        StartCoroutine("Timer");
    }

    private IEnumerator Timer()
    {
        // SetTime receives the remaining fraction of the time. For example, with a max of 60 and
        // 15 seconds elapsed, it is given 0.75.
        float max = Define.MAX_DEFENSE_TIME;
        float time = max;

        while (true) {
            time -= Time.deltaTime;
            SingletonMonoBehaviour<StageMgr>.Instance.SetTime(time / max);

            // On the last frame the time can dip just below zero, so the final fraction passed may
            // be slightly negative.
            if (time <= 0) {
                break;
            }

            yield return null;
        }

        // Outlasting the countdown is the win condition, and this line is reached only once, after
        // the loop breaks.
        SingletonMonoBehaviour<GameMgr>.Instance.StageClear();
    }

    public override void Failed()
    {
        base.Failed();

        SingletonMonoBehaviour<UImgr>.Instance.ShowEx(SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage("방어에 실패하였습니다"));
        // 패배시 노말 모드로 전환
        SingletonMonoBehaviour<GameMgr>.Instance.SetGameMode(GameModeType.NORMAL,
            SingletonMonoBehaviour<GameOption>.Instance.prevStage);
    }

    public override void Clear()
    {
        base.Clear();
        isGaming = false;

        int stage = SingletonMonoBehaviour<GameOption>.Instance.stage;
        StageScript script = Singleton<ScriptMgr>.Instance.defenseStageScript[stage];

        SingletonMonoBehaviour<UImgr>.Instance.SetReward(0, script.ruby, script.emerald, script.dia);
        SingletonMonoBehaviour<AdmobInterstitialScript>.Instance.Show();


        // Same scheme as boss mode: stage 2 writes DEFENSE_CLEAR2 and DEFENSE_STAGE2, with a
        // cooldown of Define.STAGE_DEFENSE_TERM minutes.
        PlayerPrefs.SetString("DEFENSE_CLEAR" + stage, "CLEAR");
        System.DateTime EndTime = System.DateTime.Now.AddMinutes(Define.STAGE_DEFENSE_TERM);
        
        string key = "DEFENSE_STAGE" + stage;
        
        PlayerPrefs.SetString(key, EndTime.ToString());
        PlayerPrefs.Save();
        
        SingletonMonoBehaviour<GameMgr>.Instance.SetGameMode(GameModeType.NORMAL,
            SingletonMonoBehaviour<GameOption>.Instance.prevStage);
        SingletonMonoBehaviour<DefenseStageMgrUI>.Instance.Check();
    }
}
