/*
 * Boss variant of Npc: it loads its data from bossScript, moves on idle only when the script
 * allows movement, draws HP on the shared boss bar in UImgr and reports death to GameMgr.BossDie.
 * Skills come from the BOSS skill list, but only the entry at script.skill gets a progress
 * trigger, and a coroutine started in GameStart updates those triggers each frame until death.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class Boss : Npc
{
    public override void StateIdle()
    {
        if (Script.isMove)
        {
            ChangeState(CharState.MOVE);
        }
    }

    public override void SetSkill()
    {
        skillprogress.Clear();

        // skills holds the whole boss list with its first entry current; only the entry at
        // script.skill gets a trigger, and only when isSkilled.
        List<SkillScript> skillList = Singleton<ScriptMgr>.Instance.GetSkillScript(SkillParts.BOSS);
        if (script.isSkilled)
        {
            var s = skillList[script.skill];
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

    /// <summary>
    /// Empty body, so a boss takes no knockback from this call.
    /// </summary>
    protected override void Knockback()
    {
       
    }

    public override void NpcInit()
    {
        if (Script.isMove)
        {
            ChangeState(CharState.MOVE);
        }
    }

    protected override void SetHpBar()
    {
        SingletonMonoBehaviour<UImgr>.Instance.SetBossHpbar(hpRate);
    }

    public override void ScriptInit()
    {
        SetScript(Singleton<ScriptMgr>.Instance.bossScript[scriptIndex]);
    }

    public override void GameStart()
    {
		if (script.isSkilled)
		{
            StartCoroutine("SkillProgress");
		}
    }

	IEnumerator SkillProgress()
	{
        // The loop exits on death; Clear also stops it through StopAllCoroutines.
        while (!isDie)
        {
            for (int i = 0; i < skillprogress.Count; i++)
            {
                skillprogress[i].Update();
            }
            yield return null;
        }
	}

    protected override void ReleasePoolMgr()
    {
		// The pool is chosen by script.index, not scriptIndex.
		ObjectPool pool = SingletonMonoBehaviour<ObjectPoolMgr>.Instance.bossList[script.index];
		pool.ReleaseObject(gameObject);
	}

    public override void OnDie()
    {
        base.OnDie();
        SingletonMonoBehaviour<GameMgr>.Instance.BossDie(this);
    }
}
