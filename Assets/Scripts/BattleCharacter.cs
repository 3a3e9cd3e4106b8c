/*
 * Player-side character: arrows from the inventory are queued and fired one per Shot, equipment,
 * relic and stat bonuses are applied through their managers, and HP is drawn on a NormalHpUI.
 * Initialize empties the arrow queue and points targetList and teamList at GameMgr's npc and
 * player lists. On death it runs the base cleanup, enters DEAD and reports to GameMgr;
 * DieToIdleAni follows one second later and ReleaseObject half a second after that returns the
 * object to its battle character pool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class BattleCharacter : BaseCharacter
{

    SwapSpriteTimer swapSprite;
    NormalHpUI hpUI;
    /// <summary>
    /// Arrows waiting to be fired; Reload refills it whenever Shot finds it empty.
    /// </summary>
    Queue<ArrowProjInfo> arrows = new Queue<ArrowProjInfo>();
    //초기화

    protected override void Awake()
    {
        base.Awake();
        viewDir = Vector3.right;
        charType = CharType.PLAYER;

        swapSprite = GetComponentInChildren<SwapSpriteTimer>();

	}
    public override void LaunchBuff(SkillScript skill)
    {
        // A copy is changed so the shared script entry keeps its values; the level comes from
        // PlayerPrefs and is 0 if never saved, so att 10, add 2 and lv 3 give value 16, lasting
        // the skill's coolTime.
        BuffScript origin = Singleton<ScriptMgr>.Instance.buffScript[skill.buff];
        BuffScript newBuff = new BuffScript(origin);
        int lv = PlayerPrefs.GetInt("SKILL_LV" + skill.index);
        newBuff.value = skill.att + lv * skill.add;
        newBuff.time = skill.coolTime;

        LaunchBuff(newBuff);
    }

    void Reload()
    {
        arrows.Clear();
        List<int> arrowList = Singleton<InvenMgr>.Instance.arrowList;
        // Walks arrow types from the highest index down and enqueues one entry per owned arrow,
        // skipping zero counts: counts [2,0,1] queue 2, 0, 0.
        for (int i = arrowList.Count - 1; i >= 0; i--)
        {
            if (arrowList[i] == 0)
                continue;

            for (int h = arrowList[i],j=0; j < h; j++) {
                ArrowProjInfo arrowinfo;
                arrowinfo.index = i;
                arrows.Enqueue(arrowinfo);
            }
            
        }
    }

    public void Shot()
    {
        // Refills when empty; with no arrows in the inventory the queue stays empty and Dequeue
        // throws.
        if(arrows.Count <= 0)
            Reload();

        ArrowProjInfo arrowInfo = arrows.Dequeue();

        ArrowScript arrow = Singleton<ScriptMgr>.Instance.ArrowScript[arrowInfo.index];
        LaunchProjectile(arrow, currSkill);
    }
    public void EquipAttach()
    {
        Singleton<RelicsMgr>.Instance.EquipApply(this);
        Singleton<InvenMgr>.Instance.EquipApply(this);
		Singleton<StatMgr>.Instance.EquipApply(this);
	}
    //오프라인일때만
    public void EquipAttach(string stat, string equip, string relics)
    {
        //stat
        List<StatInfo> statinfo = new List<StatInfo>();
        int count = Singleton<ScriptMgr>.Instance.StatScript.Count;
        for(int i=0;i< count; i++)
        {
            statinfo.Add(new StatInfo());
        }
        // Levels are separated by '|' and the last split piece is never parsed, so input is
        // expected to end in '|': "3|5|" sets levels 3 and 5 on the first two stats.
        string[] arr_stat = stat.Split('|');
        for (int i = 0; i < arr_stat.Length-1; i++)
        {
            StatInfo info = statinfo[i];
            info.lv = int.Parse(arr_stat[i]);
        }
        Singleton<StatMgr>.Instance.EquipApply(statinfo, this);

        //equip
        List<ItemInfo> iteminfo = new List<ItemInfo>();
        // One ItemInfo per ItemParts value, with parts set by casting the loop index to the enum.
        count = System.Enum.GetValues(typeof(ItemParts)).Length;
        for (int i = 0; i < count; i++)
        {
            ItemInfo info = new ItemInfo();
            info.parts = (ItemParts)i;
            iteminfo.Add(info);
        }
        string[] arr_equip = equip.Split('|');
        for (int i = 0; i < arr_equip.Length-1; i++)
        {
            ItemInfo info = iteminfo[i];
            info.lv = int.Parse(arr_equip[i]);
        }
        Singleton<InvenMgr>.Instance.EquipApply(iteminfo, this);

        //relics
        List<RelicsInfo> relicsinfo = new List<RelicsInfo>();
        count = Singleton<ScriptMgr>.Instance.RelicsScript.Count;
        for (int i = 0; i < count; i++)
        {
            relicsinfo.Add(new RelicsInfo());
        }
        string[] arr_relics = relics.Split('|');
        for (int i = 0; i < arr_relics.Length-1; ++i)
        {
            RelicsInfo info = relicsinfo[i];
            info.lv = int.Parse(arr_relics[i]);
        }
        Singleton<RelicsMgr>.Instance.EquipApply(relicsinfo, this);
    }

    //baseCharacter의 virtual
    protected override void SetHpBar()
    {
        // HP goes to the assigned NormalHpUI; nothing is drawn before SetHpUI.
        if (null != hpUI)
            hpUI.Set(hpRate);
    }

    public void SetHpUI(NormalHpUI _hpUI)
    {
        hpUI = _hpUI;
        hpUI.Set(hpRate);
    }

    public override void Initialize()
    {
        // Cleared before the base init so the next Shot reloads from the current inventory.
        arrows.Clear();
        base.Initialize();
        // The GameMgr lists are assigned by reference, so later additions or removals there are
        // seen here.
        targetList = SingletonMonoBehaviour<GameMgr>.Instance.npcList;
        teamList = SingletonMonoBehaviour<GameMgr>.Instance.playerList;
        // A y rotation of exactly 0 faces right; anything else, such as 180, faces left.
        viewDir = transform.rotation.eulerAngles.y == 0 ? Vector3.right : Vector3.left;
    }

    //skin,index(목표인덱스), lv(보유인덱스)
    public void SetSkin(int index, int lv)
    {
        // An out-of-range skin index falls back to 0.
        if(index >= Singleton<ScriptMgr>.Instance.charScript.Count)
        {
            index = 0;
        }

        CharScript cs = Singleton<ScriptMgr>.Instance.charScript[index];
        List<AbilityScript> upstates = cs.abilityList;
        for (int i = 0; i < upstates.Count; ++i)
        {
            // Each ability scales with the owned level: value 5, add 1 and lv 4 give 9.
            float value = upstates[i].value + lv * upstates[i].add;
            Singleton<ItemUpstateMgr>.Instance.UpState(this, upstates[i].type, value, 1);
        }
        swapSprite.SetSprite(Singleton<ScriptMgr>.Instance.GetSprite(cs.name, SpritesType.NPC)
            , Singleton<ScriptMgr>.Instance.GetSprite(cs.prefab, SpritesType.NPC));
    }
    public override void OnDie()
    {
        // base.OnDie cancels pending invokes, so the Invoke below must come after it.
        base.OnDie();
        ChangeState(CharState.DEAD);
        SingletonMonoBehaviour<GameMgr>.Instance.OnDie(this);
		Invoke("DieToIdleAni", 1f);
	}

    //선언후 battleCharacter에서만 활용.
    protected override void ReleasePoolMgr()
    {
		// The pool is chosen by scriptIndex.
		ObjectPool pool = SingletonMonoBehaviour<ObjectPoolMgr>.Instance.battleCharList[scriptIndex];
		pool.ReleaseObject(gameObject);
	}
}
