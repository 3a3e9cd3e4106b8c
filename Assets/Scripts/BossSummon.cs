/*
 * Boss that spawns waves of pooled Summon NPCs at the stage spawn point instead of running boss
 * skill triggers. NpcInit reads wave size and interval from the SummonScript, GameStart fires one
 * wave at once, and a timer fires another every maxTime seconds until coroutines stop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class BossSummon : Boss
{
    SummonScript summon;
    /// <summary>
    /// Defaults used only until NpcInit reads the summon script.
    /// </summary>
    int max = 5;
    float maxTime = 15f;

    public override void NpcInit()
    {
        base.NpcInit();
        summon = Singleton<ScriptMgr>.Instance.SummonScript[Script.summon];
        max = summon.max;
        maxTime = summon.maxTime;
    }

    protected override void ReleasePoolMgr()
    {
		ObjectPool pool = SingletonMonoBehaviour<ObjectPoolMgr>.Instance.bossList[script.index];
		pool.ReleaseObject(gameObject);
	}

	//시작시에 한번나옴.
	public override void GameStart()
	{
		// base.GameStart is not called, so boss skill progress never starts here.
		StartCoroutine("Summon");
        StartCoroutine("StartSummon");
	}
    IEnumerator StartSummon()
	{
        // With maxTime 15, waves start at 0, 15, 30 seconds and so on; a wave still spawning when
        // the next starts runs alongside it.
        float time = maxTime;
        while (true)
		{
            time -= Time.deltaTime;
            if(time <= 0)
			{
                StartCoroutine("Summon");
                time = maxTime;
			}
            yield return null;
		}
    }

    IEnumerator Summon()
	{
        // Spawns max NPCs half a second apart, each placed before Initialize; 5 spawns finish 2
        // seconds after the first.
        for (int i = 0; i < max; i++)
		{
            ObjectPool pool = SingletonMonoBehaviour<ObjectPoolMgr>.Instance.GetSummon(summon.npcindex);
            GameObject obj = pool.GetObject();
            Summon npc = obj.GetComponent<Summon>();
            npc.position = SingletonMonoBehaviour<StageMgr>.Instance.npcPoint.position;
            npc.Initialize();
            yield return new WaitForSeconds(0.5f);
        }
    }
}
