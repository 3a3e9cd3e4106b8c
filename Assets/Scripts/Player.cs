using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's archer: stands at the stage's player point and shoots the inventory's arrows.
/// </summary>
public class Player : BaseCharacter
{
    Queue<ArrowProjInfo> arrows = new Queue<ArrowProjInfo>();
    float shield; // the ADD_DEF_PER ability of the tier being shot

    protected override void Awake()
    {
        base.Awake();
        charType = CharType.PLAYER;
        viewDir = Vector3.right;
        rb.isKinematic = true;
    }

    public override void Initialize()
    {
        arrows.Clear();
        shield = 0;
        base.Initialize();
        Singleton<RelicsMgr>.Instance.EquipApply(this);
        Singleton<InvenMgr>.Instance.EquipApply(this);
        Singleton<StatMgr>.Instance.EquipApply(this);
        // The skin's abilities at its level, as BattleCharacter.SetSkin applies them.
        List<AbilityScript> upstates = script.abilityList;
        for (int i = 0; i < upstates.Count; ++i)
            Singleton<ItemUpstateMgr>.Instance.UpState(this, upstates[i].type, upstates[i].value + PlayerPrefs.GetInt("SKIN_LV" + scriptIndex) * upstates[i].add, 1);
        SetInitHpMp();
        targetList = SingletonMonoBehaviour<GameMgr>.Instance.npcList;
        teamList = SingletonMonoBehaviour<GameMgr>.Instance.playerList;
        SingletonMonoBehaviour<GameMgr>.Instance.AddPlayer(this);
    }

    /// <summary>
    /// The buff skill's value grows with its level, as in BattleCharacter.LaunchBuff(SkillScript).
    /// </summary>
    public override void LaunchBuff(SkillScript skill)
    {
        LaunchBuff(skill.buff, skill.coolTime, skill.att + PlayerPrefs.GetInt("SKILL_LV" + skill.index) * skill.add);
    }

    public override void GameStart()
    {
        StopCoroutine("Attack");
        StartCoroutine("Attack");
    }

    public override void GameReady()
    {
        StopCoroutine("Attack");
    }

    /// <summary>
    /// One arrow per cool time of the base attack while an npc is alive.
    /// </summary>
    IEnumerator Attack()
    {
        while (!isDie)
        {
            if (!IsCastingOrSkill() && !IsStun() && targetList.Exists(t => !t.isDie))
            {
                Shot();
                yield return new WaitForSeconds(skills[0].coolTime);
            }
            else
            {
                yield return null;
            }
        }
    }

    /// <summary>
    /// arrowList[i] is how many arrows of tier i are held; they are shot from the highest tier down.
    /// </summary>
    void Reload()
    {
        List<int> arrowList = Singleton<InvenMgr>.Instance.arrowList;
        for (int i = arrowList.Count - 1; i >= 0; i--)
        {
            for (int j = 0; j < arrowList[i]; j++)
            {
                ArrowProjInfo info;
                info.index = i;
                arrows.Enqueue(info);
            }
        }
    }

    void Shot()
    {
        if (arrows.Count <= 0)
            Reload();
        if (arrows.Count <= 0)
            return;

        ArrowScript arrow = Singleton<ScriptMgr>.Instance.ArrowScript[arrows.Dequeue().index];
        // While a tier with ADD_DEF_PER is shot, its value cuts the damage taken in %, as a shield.
        SpecificCapabilityInfo scInfo = Singleton<InvenMgr>.Instance.specificCapabilityInfoList[arrow.index];
        AddShield(-shield);
        shield = scInfo.index >= 0 && Singleton<ScriptMgr>.Instance.SpecificCapabilityScript[scInfo.index].type == SpecificCapabilityType.ADD_DEF_PER ? scInfo.value : 0;
        AddShield(shield);
        LaunchProjectile(arrow, currSkill);
    }

    public void RegenMp()
    {
        SetMp(Define.REGEN_MP + info.mpRegen);
        SingletonMonoBehaviour<EffectMgr>.Instance.Launch(EffDefine.MP_REGEN, this);
    }

    protected override bool GetCritical()
    {
        bool cri = base.GetCritical();
        if (cri)
            Singleton<QuestMgr>.Instance.Add(QuestType.CRITICAL);
        return cri;
    }

    public override void OnDie()
    {
        base.OnDie();
        ChangeState(CharState.DEAD);
        SingletonMonoBehaviour<GameMgr>.Instance.PlayerDie(this);
    }

    protected override void ReleasePoolMgr()
    {
        ObjectPool pool = SingletonMonoBehaviour<ObjectPoolMgr>.Instance.charList[scriptIndex];
        pool.ReleaseObject(gameObject);
    }
}
