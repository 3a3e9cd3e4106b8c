using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Battle: the player's character against one built from another player's ranking row. Each
/// shoots on its base attack's cool time until one dies; a win adds one to the player's wins on
/// the server.
/// </summary>
public class BattleGameMode : BaseGameMode
{
    BattleCharacter my;
    BattleCharacter npc;
    RankingListInfo myInfo;

    public BattleGameMode()
    {
        mode = GameModeType.BATTLE;
    }

    public override void Init()
    {
        base.Init();
        GameMgr game = SingletonMonoBehaviour<GameMgr>.Instance;
        game.playerList.Clear();
        game.npcList.Clear();

        int skin = SingletonMonoBehaviour<GameOption>.Instance.charIndex;
        my = Spawn(skin, SingletonMonoBehaviour<StageMgr>.Instance.playerPoint, game.playerList, game.npcList);
        my.EquipAttach();
        SetUp(my, skin, PlayerPrefs.GetInt("SKIN_LV" + skin), SingletonMonoBehaviour<BattleUI>.Instance.myHp);

        SingletonMonoBehaviour<GetRankingList>.Instance.GetRanking(SetNpc);
    }

    /// <summary>
    /// The opponent is drawn from the other players' rows; skinLvs holds a level per skin.
    /// </summary>
    void SetNpc(List<RankingListInfo> list)
    {
        string id = SingletonMonoBehaviour<GPGSLoginMgr>.Instance.GetNameGPGS();
        myInfo = list.Find(r => r.id == id);
        if (myInfo == null)
        {
            myInfo = new RankingListInfo();
            myInfo.id = id;
        }
        List<RankingListInfo> others = list.FindAll(r => r.id != id);
        // With no other player in the ranking there is no opponent, and the battle is lost.
        if (others.Count == 0)
        {
            Failed();
            return;
        }
        RankingListInfo info = others[Util.Rand(0, others.Count)];

        GameMgr game = SingletonMonoBehaviour<GameMgr>.Instance;
        npc = Spawn(info.skin, SingletonMonoBehaviour<StageMgr>.Instance.npcPoint, game.npcList, game.playerList);
        npc.EquipAttach(info.stat, info.equip, info.relics);
        SetUp(npc, info.skin, int.Parse(info.skinLvs.Split('|')[info.skin]), SingletonMonoBehaviour<BattleUI>.Instance.npcHp);

        SingletonMonoBehaviour<BattleUI>.Instance.SetInfo(myInfo, info);
    }

    /// <summary>
    /// The point's rotation sets the facing, so the opponent's point is turned to face left.
    /// </summary>
    BattleCharacter Spawn(int index, Transform point, List<BaseCharacter> team, List<BaseCharacter> target)
    {
        ObjectPool pool = SingletonMonoBehaviour<ObjectPoolMgr>.Instance.GetBattleChar(index);
        BattleCharacter c = pool.GetObject().GetComponent<BattleCharacter>();
        c.position = point.position;
        c.rotation = point.rotation;
        c.Initialize();
        c.teamList = team;
        c.targetList = target;
        c.uniqueId = idPool.PopId();
        team.Add(c);
        return c;
    }

    void SetUp(BattleCharacter c, int skin, int lv, NormalHpUI hpUI)
    {
        c.SetSkin(skin, lv);
        c.SetInitHpMp();
        c.SetHpUI(hpUI);
    }

    public override void GameStart()
    {
        // Without an opponent SetNpc has already ended the battle.
        if (npc == null)
            return;
        base.GameStart();
        StartCoroutine(Attack(my));
        StartCoroutine(Attack(npc));
    }

    IEnumerator Attack(BattleCharacter c)
    {
        while (!c.isDie)
        {
            c.Shot();
            yield return new WaitForSeconds(c.skills[0].coolTime);
        }
    }

    /// <summary>
    /// Arrows still flying can kill the opponent after the player fell; that is no win.
    /// </summary>
    public override void NpcDie(BaseCharacter dead)
    {
        if (isGaming)
            SingletonMonoBehaviour<GameMgr>.Instance.StageClear();
    }

    public override void Clear()
    {
        base.Clear();
        SingletonMonoBehaviour<UpdateDB>.Instance.RefreshScore();
        VictoryUI victory = SingletonMonoBehaviour<BattleUI>.Instance.GetComponentInChildren<VictoryUI>(true);
        victory.gameObject.SetActive(true);
        victory.Set(myInfo.win + 1);
    }

    public override void Failed()
    {
        base.Failed();
        SingletonMonoBehaviour<BattleUI>.Instance.GetComponentInChildren<DefeatUI>(true).gameObject.SetActive(true);
    }
}
