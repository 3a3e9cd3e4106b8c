/*
 * Holds the shared combat model for every character: stats live in a CharInfo built from a
 * CharScript, and each bonus is added both to that live info and to a separate addinfo tally.
 * Initialize must run after Awake and rebuilds script, skills, stats, buffs, color and state in a
 * fixed order. Damage flows from an attacker's OnHit or OnHitProj through Hit, which rolls
 * critical and double strikes, into the target's OnDamaged, which applies avoidance, shield,
 * defense and penetration before SetHp updates HP, skill progress checks and the bar. A
 * CharacterStateMgr created in Awake drives per-frame behaviour, and the methods here change state
 * through ChangeState.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Awake fetches both managers with GetComponent, so these attributes make sure they exist on the
/// same object.
/// </summary>
[RequireComponent(typeof(AddAttBuffMgr))]
[RequireComponent(typeof(BuffMgr))]
public class BaseCharacter : MonoBehaviour
{
    public CharType charType; //캐릭터 타입.
    public int uniqueId; //유니크ID.
    /// <summary>
    /// Checked first in OnDamaged, so while true no damage, avoidance text or attack-buff
    /// application happens; poison damage does not check it.
    /// </summary>
    protected bool isInvincible= false; // 무적.

    private BaseCharacter killer; //killer는 Att버프의 적용자.

    protected CharScript script; //캐릭터의 스크립트 정보.

    /// <summary>
    /// Filled by SetSkill; element 0 is what ChangeAtt and SetSkill select as currSkill.
    /// </summary>
    public List<SkillScript> skills; //캐릭터 스킬 정보.
    public SkillScript currSkill; //사용하려는 스킬.

    /// <summary>
    /// Set by OnDie and cleared by Initialize; damage entry points and the timed LaunchBuff return
    /// early while it is true.
    /// </summary>
    public bool isDie = false;

    public int scriptIndex; //스크립트 인덱스

    public Image hpBar; //hpbar
    public Image mpBar; //mpbar
    public Image coolBar; //coolbar

    public Vector3 viewDir; //바라보는 방향
    public Vector3 targetPosition; //몹-이동타겟, 보스 - 방향타겟.

    public List<BaseCharacter> targetList = new List<BaseCharacter>(); //공격타겟.
    public List<BaseCharacter> teamList = new List<BaseCharacter>(); //아군리스트

    bool changingColor;

    [HideInInspector] public BuffMgr buffMgr; //버프매니져
    [HideInInspector] public AddAttBuffMgr addAttBuffMgr; //특수매니져

    /// <summary>
    /// Null until SetInfo runs, so the hp and mp properties below fail before Initialize; Update
    /// guards against that.
    /// </summary>
    public CharInfo info = null;
    /// <summary>
    /// Running tally of bonuses from the Add methods, reset to zeros by SetInfo; RevertSpeed and
    /// RenewHpMp rebuild stats from it.
    /// </summary>
    public CharInfo addinfo = null;

    [HideInInspector] public SpriteRenderer[] spriteArr; //스프라이트 배열

    protected CharacterStateMgr stateMgr; //캐릭터의 상태관리.
    [HideInInspector] public Rigidbody2D rb;
    /// <summary>
    /// Mirrors currHp every frame in Update once info exists.
    /// </summary>
    public float viewHp; //linehp.

    /// <summary>
    /// Timer and HP-threshold skill triggers built by SetSkill; SetHp passes the new HP rate to
    /// each one.
    /// </summary>
    protected List<SkillProgress> skillprogress = new List<SkillProgress>();
    public float currHp { get { return info.hp; } set { info.hp = value; } }
    public float maxHp { get { return info.maxHp; } set { info.maxHp = value; } }
    /// <summary>
    /// Plain ratio, e.g. 30 HP of 120 gives 0.25.
    /// </summary>
    public float hpRate { get { return currHp / maxHp; } }
    public float currMp { get { return info.mp; } set { info.mp = value; } }
    public float maxMp { get { return info.maxMp; } set { info.maxMp = value; } }
    public float mpRate { get { return currMp / maxMp; } }

    /// <summary>
    /// Child transform named WorldCanvas found in Awake; damage numbers are spawned under it and
    /// the hp and cool bars are its children.
    /// </summary>
    protected Transform WorldCanvas;

    public Vector3 position { get { return transform.position; } set { transform.position = value; } }
    public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
    protected Color damageColor = Color.red; //데미지를 입었을때의 컬러.

    /// <summary>
    /// Projectile index copied from the script by SetScript; a negative value means none, see
    /// IsScriptProj.
    /// </summary>
    public int proj; //기본발사체.

    public BaseCharacter destTarget;


    public CharScript Script { get { return script; } }

    protected SpriteRenderer sr;
    public Animator ani;

    /// <summary>
    /// Pending Invoke calls such as ReleaseObject and all coroutines, including color flashes, stop
    /// when the object is disabled.
    /// </summary>
    private void OnDisable()
    {
        CancelInvoke();
        StopAllCoroutines();
    }




    //타입설정.
    public void SetCharType(CharType type)
    {
        charType = type;
    }




    //버프삭제.
    public virtual void ClearBuff()
    {
        buffMgr.Clear();
        addAttBuffMgr.Clear();
    }




    //스킬사용.
    public void UseSkill(SkillScript script)
    {
        // The skill is stored in currSkill and also handed to the SKILL state as the only element
        // of the param array.
        currSkill = script;
        object[] param = new object[] { script };
        ChangeState(CharState.SKILL, param);
    }


    public void SkillCasting(SkillScript script)
    {
        currSkill = script;
        object[] param = new object[] { script };
        ChangeState(CharState.CASTING, param);
    }

    public void ChangeSkill(SkillScript script)
    {
        currSkill = script;
    }


    /// <summary>
    /// Returns currSkill to the first entry of skills.
    /// </summary>
    public void ChangeAtt()
    {
        currSkill = skills[0];
    }

	/// <summary>
	/// Counter-attack damage defaults to a fresh GetTotalDamage roll; subclasses may override it.
	/// </summary>
	public virtual float GetCounterAtt()
	{
		
		return GetTotalDamage();
	}


    //독데미지 입음.
    public void OnDamagedPoison(float att, Color color)
    {
        // Poison bypasses invincibility, avoidance, shield, defense and penetration, and credits
        // no killer; only death stops it.
        if (isDie) return;

        // Values below 1 are raised to 1, so poison always removes at least one HP point.
        if(att < 1)
        {
            att = 1;
        }
        // The number is shown before HP changes, formatted with N0, so no decimals are displayed.
        SingletonMonoBehaviour<EffectMgr>.Instance.LaunchAttText(WorldCanvas, att.ToString("N0"), color);


        SetHp(-att);

        if (currHp <= 0)
        {
            OnDie();
        }
        else
        {
            OnDamagedEffect(position, att);
        }
    }

    #region 데미지 처리.
    //회피 확률.
    protected bool IsAvoid()
    {
        // Util.Rand receives the avoid stat; a true result cancels the whole hit in OnDamaged.
        return Util.Rand(info.avoid);
    }

    //캐릭터가 데미지를 입음.
    public virtual void OnDamaged(float att, Vector3 collPosition, BaseCharacter _killer = null, 
		bool cri = false, bool noSpecialCount = false)
    {
        // Invincibility and death end the call before anything else, including the attacker's buff
        // application.
        if (isInvincible)
            return;

        if (isDie) return;

        // The attacker's enemy-target buffs, stored by LaunchBuff, are applied here before the
        // avoid roll, so they land even when the hit is dodged.
        killer = _killer;
        if (null != killer)
            killer.addAttBuffMgr.ApplyBuff(this, killer);

        //회피 체크
        if (IsAvoid())
        {
            SingletonMonoBehaviour<EffectMgr>.Instance.LaunchAttText(WorldCanvas, SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage("회피"), Color.green);
            return;
        }

        SingletonMonoBehaviour<AudioMgr>.Instance.OnDamaged();

        //보호막 계산.
        if (info.shield > 0)
        {
            // Shield is a percent cut: att 100 with shield 20 becomes 80.
            att -= att * info.shield / 100;
        }

        //방어력 계산.
        float def = info.def;
        // defPer adds a percent of base defense: def 10 with defPer 50 gives 15.
        def += def * info.defPer * 0.01f;


        //관통력 확률.
        bool isPen = null != killer && Util.Rand(killer.info.penetrate);

        //관통시 방어력 무시.
        if (isPen)
        {
            // A penetration roll on the attacker's penetrate stat removes all defense; with no
            // killer there is no roll.
            def = 0;
            Vector3 rand = Random.insideUnitCircle;
            Vector3 desPos = position + rand;
        }
        
        //data적용된 데미지 계산.
        att -= def;

        //데미지가 1미만일 경우.
        if (att <= 1)
        {
            // Flat defense is subtracted after the shield, so the example gives 80 - 15 = 65; a
            // result at or below 1, such as 80 - 90, becomes 1, so a landed hit always costs at
            // least one HP.
            att = 1;
        }

        SetHp(-att);

        if (currHp <= 0)
        {
            // OnKill runs on the attacker before this character's OnDie.
            if (null != killer)
                killer.OnKill(this);
            OnDie(); // 다이.
        }
        else
        {
            // Only surviving hits get the sound, hit effect, number and red flash; a lethal hit
            // skips them.
            OnDamagedEffect(collPosition, att, cri);
        }
    }

    /// <summary>
    /// Empty hook called on the attacker when its hit kills a target in OnDamaged.
    /// </summary>
    public virtual void OnKill(BaseCharacter die)
    {

    }

    //hp변경.
    public virtual void SetHp(float addHp = 0)
    {
        
        // addHp is a delta: with maxHp 100 and 90 HP, +20 clamps to 100, while -120 gives -30
        // before the zero clamp below; calling with 0 just re-clamps and refreshes the bar.
        if ((currHp + addHp) > maxHp)
        {
            currHp = maxHp;
        }
        else
        {
            currHp += addHp;
        }
        // Skill progress checks run before the zero clamp, so a lethal hit can pass a negative
        // rate.
        for (int i = 0; i < skillprogress.Count; i++)
		{
            skillprogress[i].CheckHp(hpRate);
		}
        if (currHp <= 0)
        {
            currHp = 0;
        }

        SetHpBar();
    }

    /// <summary>
    /// Subclasses override this to draw HP elsewhere; SetHp and AddHp both end here.
    /// </summary>
    protected virtual void SetHpBar()
    {
        if (null != hpBar)
            hpBar.fillAmount = currHp / maxHp;
    }

    //mp변경.
    public virtual void SetMp(float addMp = 0)
    {
        // Same clamping as SetHp, without skill progress checks.
        if ((currMp + addMp) > maxMp)
        {
            currMp = maxMp;
        }
        else
        {
            currMp += addMp;
        }

        if (currMp <= 0)
        {
            currMp = 0;
        }

        SetMpBar();
    }

    protected virtual void SetMpBar()
    {
        if (null != mpBar)
            mpBar.fillAmount = currMp / maxMp;
    }

    //사망처리.
    public virtual void OnDie()
    {
        // Clear cancels invokes and coroutines, so a subclass that schedules follow-up Invoke
        // calls must do so after calling base.OnDie.
        isDie = true;
        Clear();
        
    }

    /// <summary>
    /// Shared by OnDie and GameEnd: stops timed work, empties both buff managers and resets sprite
    /// colors to white.
    /// </summary>
    private void Clear()
    {
        CancelInvoke(); // 코루틴끄기.
        StopAllCoroutines();
        buffMgr.Clear();
        addAttBuffMgr.Clear();
        RevertColor(); //원래의 베이스컬러로.

    }


    //게임시작.
    public virtual void GameStart()
    {
    }

    //게임 시작준비.
    public virtual void GameReady() { }

    public virtual void GameEnd()
    {
        // Unlike OnDie, leaves isDie untouched and puts the state back to IDLE.
        Clear();
        ChangeState(CharState.IDLE); // 게임 종료 시 캐릭터 상태 Idle로 변경
    }


    //다이 어니메이션 후 idle로 변경
    protected void DieToIdleAni()
    {
        // Moves the body far out of view, returns to IDLE and schedules ReleaseObject half a
        // second later; BattleCharacter reaches this through Invoke by name.
        position = new Vector3(999f, 999f, 999f);
        ChangeState(CharState.IDLE);
        Invoke("ReleaseObject", 0.5f);
    }

    //맞으면 나타나는 이펙트 생성.
    public virtual void OnDamagedEffect(Vector3 collPosition, float att, 
		bool cri = false)
    {
        SingletonMonoBehaviour<AudioMgr>.Instance.EffectPlay("damage");

        //맞았을때 이펙트.
        Vector3 dest = position + Random.insideUnitSphere * 0.1f;
        // The hit effect spawns within 0.1 units of the character's own position; collPosition is
        // not used for placement.
        SingletonMonoBehaviour<EffectMgr>.Instance.Launch(EffDefine.HIT, dest);

        // cri is passed on so the text effect can mark a critical hit.
        SingletonMonoBehaviour<EffectMgr>.Instance.LaunchAttText(WorldCanvas, att.ToString("N0"), Color.yellow, cri); //다메지 뷰.
        ChangeColor(damageColor);
    }


    //컬러 대입.
    public void ChangeColor(Color color)
    {
        // A flash already running blocks new ones, and so does a color set by SetColor until
        // RevertColor clears the flag; the coroutine is started by name so SetColor can stop it by
        // name.
        if (!changingColor)
            StartCoroutine("SetMaterialColor", color);
    }


    //색대입
    public void SetColor(Color color)
    {
        // Stops any running flash so its revert cannot overwrite this color, then holds the flag
        // so ChangeColor stays blocked.
        StopCoroutine("SetMaterialColor");
        changingColor = true;
        SetSpritesColor(color);
    }

    //각각의 소속된 배열에 색대입.
    public void SetSpritesColor(Color color)
    {
        for (int i = 0; i < spriteArr.Length; i++)
            spriteArr[i].color = color;
    }


    //베이스 컬러로 되돌림
    void SetRevertColor()
    {
        // White is used as the base color, so any tint set on the sprites beforehand is replaced.
        for (int i = 0; i < spriteArr.Length; i++)
            spriteArr[i].color = Color.white;
    }

    //되돌림.
    public void RevertColor()
    {
        // Clears the flag left by SetColor or an interrupted flash so ChangeColor works again.
        changingColor = false;
        SetRevertColor();
    }

    //몬스터가 데미지를 입었을때 컬러변경 및 복구(0.1초)
    IEnumerator SetMaterialColor(Color changeColor)
    {
        // Flashes the color for 0.1 seconds, then restores white; Initialize and Clear call
        // RevertColor, which resets the flag if a flash was stopped early.
        changingColor = true;
        SetSpritesColor(changeColor);
        yield return new WaitForSeconds(0.1f);
        SetRevertColor();
        changingColor = false;
    }

    //hit부분의 모든 계산.
    protected virtual float Hit(BaseCharacter hitCharacter, float totalDamage, Vector3 collPosition)
    {
        // Critical adds info.critical percent of the base damage: 50 with critical 150 becomes 50
        // + 75 = 125. The double-attack roll repeats the same damage and crit flag, each OnDamaged
        // call rolls the target's avoidance and defense separately, and the second does nothing if
        // the first killed. Returns the damage before the target's reductions.
        bool isCri = false;
        float newTotalDamage = totalDamage;
        if (GetCritical())
		{
            isCri = true;
            newTotalDamage += totalDamage * info.critical /100f;
            Vector3 rand = Random.insideUnitCircle;
            Vector3 desPos = hitCharacter.position + rand;
        }
        hitCharacter.OnDamaged(newTotalDamage, collPosition, this, isCri); //main.

        bool isDouble = Util.Rand(info.doubleAtt);

        //이중취격.
        if (isDouble)
        {
            SingletonMonoBehaviour<EffectMgr>.Instance.LaunchAttText(WorldCanvas, SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage("더블"), Color.green);
            hitCharacter.OnDamaged(newTotalDamage, collPosition, this, isCri); //main.
        }
        return newTotalDamage;
    }

    //총알.
    public virtual void OnHit(BaseCharacter hitCharacter, Vector3 collPosition)
    {
        // Uses a fresh GetTotalDamage roll from this character's stats.
        Hit(hitCharacter, GetTotalDamage(), collPosition);
    }

    //히트 발사체.
    public virtual void OnHitProj(BaseCharacter hitCharacter, float att, Vector3 collPosition)
    {
        // att arrives precomputed for the projectile, so it is not rolled again here.
        Hit(hitCharacter, att, collPosition);
    }
    #endregion

    #region 발사체생성, 이펙트생성.
    //발사체 생성. - 1.Player
    public void LaunchProjectile(ArrowScript script,SkillScript skill)
    {
        // Player form: the projectile index comes from the arrow script, which is also passed
        // along.
        SingletonMonoBehaviour<ProjectileMgr>.Instance.LaunchProjectile(skill, script.proj, position, this, script);
    }

    //발사체 생성. - 2.Npc,Boss
    public void LaunchProjectile(SkillScript skill, int index)
    {
        SingletonMonoBehaviour<ProjectileMgr>.Instance.LaunchProjectile(skill, index, position, this);
    }

    //발사체 생성. -1.castingAndSkillState
    public void LaunchProjectile()
    {
        // Fires this character's base projectile with the current skill.
        LaunchProjectile(currSkill, proj);
    }

    //스크립트의 발사체가 있는지 확인.
    public bool IsScriptProj()
    {
        // A negative proj means the script defines no projectile.
        return proj >= 0;
    }

    //이펙트 생성. - Player
    public void LaunchEffect(int index)
    {
        SingletonMonoBehaviour<EffectMgr>.Instance.Launch(index, position, rotation);
    }

    //버프 생성. - Player castingAndSkillState.
    public virtual void LaunchBuff(SkillScript skill)
    {
        
        // ME buffs are built on this character at once; ENEMY buffs are stored in addAttBuffMgr
        // and applied to each target this character later damages, from within OnDamaged. Any
        // other target value does nothing.
        BuffScript buff = Singleton<ScriptMgr>.Instance.GetBuff(skill.buff);
        if (buff.target == BuffTarget.ME)
        {
            Singleton<BuffFactory>.Instance.Create(buff, this, this);
        }
        else if (buff.target == BuffTarget.ENEMY)
        {
            addAttBuffMgr.Add(buff, this);
        }
    }
    public virtual void LaunchBuff(int index)
    {
        // Same dispatch as above, looking the buff up by index.
        BuffScript script = Singleton<ScriptMgr>.Instance.GetBuff(index);
        if (script.target == BuffTarget.ME)
        {
            Singleton<BuffFactory>.Instance.Create(script, this, this);
        }
        else if (script.target == BuffTarget.ENEMY)
        {
            addAttBuffMgr.Add(script, this);
        }
    }

    public virtual void LaunchBuff(BuffScript buff)
    {
        // Same dispatch for an already resolved BuffScript, such as BattleCharacter's modified
        // copy.
        if (buff.target == BuffTarget.ME)
        {
            Singleton<BuffFactory>.Instance.Create(buff, this, this);
        }
        else if (buff.target == BuffTarget.ENEMY)
        {
            addAttBuffMgr.Add(buff, this);
        }
    }

    public virtual void LaunchBuff(int index, float time, float value)
    {
        // this == null uses Unity's overloaded comparison, true once the object is destroyed; dead
        // characters also get no buff.
        if (this == null || isDie)
            return;
        BuffScript script = Singleton<ScriptMgr>.Instance.GetBuff(index);
        if (script.target == BuffTarget.ME)
        {
            // The given time and value are passed on to the buff in place of the script's own.
            Singleton<BuffFactory>.Instance.Create(script, this, this, time, value);
        }
        else if (script.target == BuffTarget.ENEMY)
        {
            addAttBuffMgr.Add(script, this, time, value);
        }
    }

    public virtual void ReleaseObject()
    {
        // Empties buffs, then hands the object to the subclass pool in ReleasePoolMgr; reached via
        // Invoke from DieToIdleAni.
        buffMgr.Clear();
        addAttBuffMgr.Clear();
        ReleasePoolMgr();
    }

    /// <summary>
    /// Empty here; subclasses return the object to their own pool.
    /// </summary>
    protected virtual void ReleasePoolMgr() {
    }
    #endregion


    #region 능력치 추가.
    public void AddShield(float value)
    {
        // Each Add method changes both info, the live stat, and addinfo, the bonus tally, so both
        // need SetInfo to have run first.
        addinfo.shield += value;
        info.shield += value;
    }

    public void AddDouble(float value)
    {
        addinfo.doubleAtt += value;
        info.doubleAtt += value;
    }
    public void AddAvoid(float value)
    {
        addinfo.avoid += value;
        info.avoid += value;
    }

    public void AddAccuracy(float value)
    {
        addinfo.accuracy += value;
        info.accuracy += value;
    }

    public void AddGold(float value)
    {
        // Convert.ToInt32 rounds to nearest with halves to even: 2.5 adds 2, 3.5 adds 4.
        int iValue = System.Convert.ToInt32(value);

        addinfo.gold += iValue;
        info.gold += iValue;
    }

    public void AddRuby(float value)
    {
        addinfo.dia += value;
        info.dia += value;
    }

    public void AddPenetrate(float value)
    {
        addinfo.penetrate += value;
        info.penetrate += value;
    }

    public void AddCriLuck(float value)
    {
        addinfo.cri_luck += value;
        info.cri_luck += value;
    }

    public void AddHpPer(float value)
    {
        addinfo.hpPer += value;
        info.hpPer += value;
    }

    public void AddAttPer(float value)
    {
        addinfo.attPer += value;
        info.attPer += value;
    }

    public void AddAtt(float value)
    {
        addinfo.att += value;
        info.att += value;
    }

    public void AddDefPer(float value)
    {
        addinfo.defPer += value;
        info.defPer += value;
    }

    public void AddDef(float value)
    {
        addinfo.def += value;
        info.def += value;
    }

    public void AddCritical(float value)
    {
        addinfo.critical += value;
        info.critical += value;
    }

    public void AddSpeed(float value)
    {
        addinfo.speed += value;
        info.speed += value;
    }

    public void AddMpRegen(float value)
    {
        addinfo.mpRegen += value;
        info.mpRegen += value;
    }

    public void AddHp(float value)
    {
        // Raises current and maximum HP by the same amount, e.g. 50/100 plus 50 gives 100/150, and
        // redraws the bar without SetHp's clamp or skill checks.
        addinfo.hp += value;
        info.hp += value;
        info.maxHp += value;
        SetHpBar();
    }

    public void AddMaxHp(float value)
    {
        // Only the cap changes; current HP and the bar are left as they are.
        addinfo.maxHp += value;
        info.maxHp += value;
    }

    public void AddMaxMp(float value)
    {
        addinfo.maxMp += value;
        info.maxMp += value;
    }
    #endregion


    #region 체력, 속도.
    //초기체력, mp 상태.
    public void SetInitHpMp()
    {
        // The hpPer percent is applied to the max: 200 with hpPer 10 gives 220, and a second call
        // would compound to 242; HP and MP then both start full.
        maxHp += maxHp * info.hpPer * 0.01f;
        info.hp = maxHp;
        SetHpBar();
        info.mp = maxMp;
        SetMpBar();
    }

    public void RenewHpMp()
    {
        
        // Rebuilds max HP from the CON stat plus the addinfo hpPer bonus, e.g. CON 500 with hpPer
        // 20 gives 600, then SetHp(0) clamps current HP to the new cap and refreshes the bar.
        info.maxHp = Singleton<StatMgr>.Instance.GetValue(StatType.CON);
        info.maxHp += info.maxHp * addinfo.hpPer * 0.01f;
        SetHp();
    }

    public void MultiSpeed(float value)
    {
        // Scales the live speed, e.g. 4 * 0.5 = 2; RevertSpeed undoes it.
        info.speed *= value;
    }

    public virtual void RevertSpeed()
    {
        // Base speed plus accumulated speed bonuses, so any MultiSpeed factor is discarded.
        info.speed = script.spd + addinfo.speed;
    }

    public virtual void AttEnd()
    {
        
    }

    public void RemoveSkill(SkillProgress skill)
    {
        // Removes one trigger so SetHp and boss updates stop checking it.
        skillprogress.Remove(skill);
    }
	#endregion

	public virtual void ResetInfo()
	{

	}

    public virtual void Upgrade()
    {
        
    }

    public virtual Vector3 GetDestPosition(Vector3 sourPosition)
    {
        // The default aim point is this character's own position whatever sourPosition is.
        return this.position;
    }

    public void LaunchAttText(string s, Color color)
    {
        SingletonMonoBehaviour<EffectMgr>.Instance.LaunchAttText(WorldCanvas, s, color);
    }

    public void SetViewDir(Vector3 view)
    {
        viewDir = view;
    }

    public void SkillCool(float curr, float max)
    {
        // The cool bar fill is curr / max, e.g. 3 of 12 seconds gives 0.25.
        if (null != coolBar)
            coolBar.fillAmount = curr / max;
    }


    /// <summary>
    /// Each target is hit at its own position, with a separate damage roll per OnHit call.
    /// </summary>
    public void AttackTarget() {
        //타겟리스트에 있는 모든 캐릭터에게 데미지.
        targetList.ForEach((t)=> {
            OnHit(t, t.position);
        });
    }
    public void SetAnimation(CharState state)
	{
        if (null == ani) return;
	}

    public virtual void StateIdle()
    {
    }


	protected virtual void Awake()
    {
        // The state manager is created first so ChangeState works from here on; bars are found by
        // the child names WorldCanvas/hp and WorldCanvas/cool, while mpBar is left as set in the
        // inspector, and sr is just the first child SpriteRenderer while spriteArr holds all of
        // them.
        stateMgr = new CharacterStateMgr(this);
        stateMgr.Initialize();
        buffMgr = GetComponent<BuffMgr>();
        addAttBuffMgr = GetComponent<AddAttBuffMgr>();
        spriteArr = GetComponentsInChildren<SpriteRenderer>();
        rb = GetComponentInChildren<Rigidbody2D>();
        ani = GetComponentInChildren<Animator>();
        damageColor = Color.red;
		WorldCanvas = transform.Find("WorldCanvas");
		if (WorldCanvas != null)
		{
            Transform hp = WorldCanvas.transform.Find("hp");
            if (null != hp)
            {
                hpBar = hp.GetComponent<Image>();
            }
            Transform cool = WorldCanvas.transform.Find("cool");
            if (null != cool)
            {
                coolBar = cool.GetComponent<Image>();
            }

        }

        sr = GetComponentInChildren<SpriteRenderer>();

    }

    //이동불가.
    public bool IsDontMove()
    {
        // SKILL is not in this list, so this check does not block movement during a skill.
        if (CurrState() == CharState.STUN || CurrState() == CharState.CASTING ||
            CurrState() == CharState.ATTACK)
            return true;
        return false;
    }

    public bool IsStun()
    {
        if (CurrState() == CharState.STUN)
        {
            return true;
        }
        return false;
    }

    public bool IsCastingOrSkill()
    {
        if (CurrState() == CharState.CASTING ||
       CurrState() == CharState.SKILL)
            return true;
        return false;
    }

    //캐릭터의 상태 확인 함수
    public CharState CurrState()
    {
        // Reads the state manager's current index, so it needs Awake to have run.
        return stateMgr.currIndex;
    }

    protected virtual void Update()
    {
        // stateMgr exists after Awake, but info only after Initialize, hence the separate checks.
        if (stateMgr != null)
            stateMgr.Update();
        if (info != null) {
            viewHp = currHp;
        }
       
    }

    //BaseCharacter.
    public virtual void Initialize()
    {
        // Order matters: ScriptInit sets script, SetSkill and SetInfo read it, SetHp needs info
        // and runs the skill HP checks, and the state returns to IDLE only after buffs and colors
        // are reset. Skills are rebuilt only when script.skill is zero or more; otherwise the
        // previous lists stay.
        CancelInvoke();
        isDie = false;
        ScriptInit();
        if(script.skill >= 0)
		{
            SetSkill();
		}
        SetInfo();
        SetHp();
        destTarget = null;
        buffMgr.Clear();
        addAttBuffMgr.Clear();
        RevertColor();
        ChangeState(CharState.IDLE);
		if (null != WorldCanvas)
		{
            WorldCanvas.transform.localRotation = transform.localRotation;
        }
	}

    public virtual void ScriptInit()
    {
        // Picks this character's CharScript by scriptIndex; Boss overrides this to read
        // bossScript.
        SetScript(Singleton<ScriptMgr>.Instance.charScript[scriptIndex]);
    }

    //캐릭터 정보 확인.
    public void SetInfo()
    {
        // A fresh CharInfo drops every earlier bonus and addinfo is reset to zeros too, so Add
        // methods and equipment must be applied again after this.
        info = new CharInfo();
        info.maxHp = script.hp;
        info.hp = info.maxHp;
        info.speed = script.spd;
        info.def = script.def;
        info.att = script.att;
        info.accuracy = script.accuracy;

        addinfo = new CharInfo();
    }

    //데미지계산.
    public virtual float GetTotalDamage()
    {
        //데미지 계산
        float att = info.att;
        
        // attPer scales attack, then accuracy sets the first Util.Rand argument: att 100 with
        // attPer 20 gives 120, and accuracy 80 makes the arguments 96 and 120.
        att += att * info.attPer * 0.01f;

        float percent = att * (info.accuracy * 0.01f);

        float totalDamage = Util.Rand(percent, att);

        return totalDamage;
    }

    //총알위해 데미지량 뽑아낼떄 사용함.  
    public virtual float GetTotalDamage(float damage)
    {
        // Same scaling as above applied to a supplied base damage: damage 50, attPer 10 and
        // accuracy 90 pass 49.5 and 55.
        damage += damage * info.attPer * 0.01f; //데미지량(인자) + .. 

        float percent = damage * (info.accuracy * 0.01f);

        float totalDamage = Util.Rand(percent, damage);

        return totalDamage;
    }

    //크리티컬
    protected virtual bool GetCritical()
    {
        // No roll at all when cri_luck is zero or negative.
        if (info.cri_luck > 0)
		{
            return Util.Rand(info.cri_luck);
        }
        return false;

    }

    public bool ChangeState(CharState state, object[] ar = null)
    {
        // Returns false only before Awake creates the state manager.
        if (stateMgr == null)
            return false;

        stateMgr.ChangeState(state, ar);
        return true;
    }

    public void SetScript(CharScript charScript)
    {
        script = charScript;
        // The int is copied here, so later changes to proj do not touch the script.
        proj = script.proj;
    }

    public virtual void SetSkill()
    {
        
        // The trigger list is cleared first so re-initializing does not duplicate it; one trigger
        // is built per TIMER or CHECKHP skill and other types get none, then the full list is
        // stored and its first entry selected, so the list must not be empty.
        List<SkillScript> skillList = Singleton<ScriptMgr>.Instance.GetSkillScript(script.skill);
        skillprogress.Clear();
        for (int i = 0; i < skillList.Count; i++)
		{
            var s = skillList[i];
            switch (s.type)
			{
                case SkillProgressType.TIMER:
                    skillprogress.Add(new SkillTimer(this, s));
                    break;
                case SkillProgressType.CHECKHP:
                    skillprogress.Add(new SkillCheckHp(this, s));
                    break;
            }
		}
        skills = skillList;
        ChangeSkill(skills[0]);
        
    }
    public void SetDestTarget(BaseCharacter t)
    {
        destTarget = t;
    }
}

/// <summary>
/// Percent fields such as hpPer, attPer and defPer are applied as value * 0.01 and shield as value
/// / 100; gold holds whole numbers.
/// </summary>
public class CharInfo
{
    public float hp;
    public float maxHp;
    public float hpPer;
    public float mp;
    public float maxMp;
    public float mpRegen;
    public float speed;
    public float shield;
    public float accuracy;
    public float attPer;
    public float defPer;
    public float def;
    public float att;
    public float critical;
    public float cri_luck;
    public float penetrate;
    public int gold;
    public float dia;
    public float avoid;
    public float doubleAtt;
}
