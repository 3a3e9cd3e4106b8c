/*
 * Runs a boss stage for the stage index held in GameOption. Init shows the boss HP bar, stops box
 * spawns, titles the stage with the boss script's name and spawns the player character. GameStart
 * then takes that stage's boss from its own object pool and places it at the boss point. When the
 * boss dies, BossDie grants the script's ruby and emerald and calls Clear, which saves a clear
 * flag and a cooldown end time in PlayerPrefs. Both Clear and Failed switch back to normal mode at
 * GameOption.prevStage.
 */
using UnityEngine;

public class BossGameMode : BaseGameMode
{
    private int stage;

    public BossGameMode()
    {
        mode = GameModeType.BOSS;
    }

    public override void Init()
    {
        // Hides the boss-entry button for the fight; Clear calls BossStageMgrUI.Check once the
        // result is saved.
        SingletonMonoBehaviour<BossStageMgrUI>.Instance.ActiveBtn(false);
        base.Init();
        stage = SingletonMonoBehaviour<GameOption>.Instance.stage;
        // stage indexes bossStageScript directly, so it must be a valid index into that
        // collection.
        StageScript script = Singleton<ScriptMgr>.Instance.bossStageScript[stage];
        SingletonMonoBehaviour<StageMgr>.Instance.SetStageName(script.name);
        SingletonMonoBehaviour<BoxSpawnMgr>.Instance.Stop();
        SingletonMonoBehaviour<UImgr>.Instance.ActiveBossHpbar(true);
        SingletonMonoBehaviour<UImgr>.Instance.ActiveUserPanel(0);
        SpawnChar();
    }

    public override void BossDie(BaseCharacter boss)
    {
        base.BossDie(boss);
        StageScript script = Singleton<ScriptMgr>.Instance.bossStageScript[stage];

        SingletonMonoBehaviour<AudioMgr>.Instance.EffectPlay("coin");

        // Ruby and emerald are added here; Clear later passes the same values, plus dia, to
        // UImgr.SetReward.
        SingletonMonoBehaviour<GameOption>.Instance.AddRuby(script.ruby);
        SingletonMonoBehaviour<UImgr>.Instance.GetGold();
        SingletonMonoBehaviour<GameOption>.Instance.AddEmerald(script.emerald);


        Clear();
    }

    private void BossSpawn()
    {
        // The pool is looked up by stage, so each stage index has its own boss pool.
        ObjectPool pool = SingletonMonoBehaviour<ObjectPoolMgr>.Instance.GetBoss(stage);
        var o = pool.GetObject();
        Boss boss = o.GetComponent<Boss>();
        boss.position = SingletonMonoBehaviour<StageMgr>.Instance.bossPoint.position;
        boss.Initialize();
    }

    private void WaveInit()
    {
        BossSpawn();
    }

    public override void GameStart()
    {
        // The boss is spawned before base.GameStart, using the stage value that Init stored.
        WaveInit();

        base.GameStart();
        stage = SingletonMonoBehaviour<GameOption>.Instance.stage;
    }

    public override void Failed()
    {
        base.Failed();

        SingletonMonoBehaviour<UImgr>.Instance.ShowEx(SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage("보스 처치에 실패하였습니다"));
        SingletonMonoBehaviour<GameMgr>.Instance.SetGameMode(GameModeType.NORMAL,
            SingletonMonoBehaviour<GameOption>.Instance.prevStage);
    }

    public override void Clear()
    {
        Singleton<QuestMgr>.Instance.Add(QuestType.BOSS_KILL);
        base.Clear();
        isGaming = false;

        int stage = SingletonMonoBehaviour<GameOption>.Instance.stage;
        StageScript script = Singleton<ScriptMgr>.Instance.bossStageScript[stage];

        SingletonMonoBehaviour<UImgr>.Instance.SetReward(0, script.ruby, script.emerald, script.dia);
        SingletonMonoBehaviour<AdmobInterstitialScript>.Instance.Show();

        // Each stage has two keys, e.g. stage 2 writes BOSS_CLEAR2 = "CLEAR" and BOSS_STAGE2 = the
        // cooldown end time.
        PlayerPrefs.SetString("BOSS_CLEAR" + stage, "CLEAR");
        // The end time is the current local time plus Define.STAGE_BOSS_TERM minutes.
        // DateTime.ToString formats it with the current culture, so any reader must parse it the
        // same way.
        System.DateTime EndTime = System.DateTime.Now.AddMinutes(Define.STAGE_BOSS_TERM);
        
        string key = "BOSS_STAGE" + stage;
        
        PlayerPrefs.SetString(key, EndTime.ToString());
        PlayerPrefs.Save();

        SingletonMonoBehaviour<GameMgr>.Instance.SetGameMode(GameModeType.NORMAL,
            SingletonMonoBehaviour<GameOption>.Instance.prevStage);
        SingletonMonoBehaviour<BossStageMgrUI>.Instance.Check();

    }
}
