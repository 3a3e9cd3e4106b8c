using UnityEngine;

/// <summary>
/// Launches pooled projectiles at the owner's nearest target, each carrying the damage worked out
/// at launch.
/// </summary>
public class ProjectileMgr : SingletonMonoBehaviour<ProjectileMgr>
{
    /// <summary>
    /// Damage is (att + arrow att) through GetTotalDamage, times the skill's and the projectile's
    /// percent. For example, att 15 and arrow 10 with skill 100 and projectile 100 give 20 to 25.
    /// </summary>
    public void LaunchProjectile(SkillScript skill, int projIndex, Vector3 pos, BaseCharacter owner, ArrowScript arrow = null)
    {
        ProjectileScript script = Singleton<ScriptMgr>.Instance.projectileScript[projIndex];

        float att = owner.info.att;
        SpecificCapabilityInfo scInfo = new SpecificCapabilityInfo();
        if (arrow != null)
        {
            att += arrow.att + PlayerPrefs.GetInt("ARROW_LV" + arrow.index) * arrow.add;
            scInfo = Singleton<InvenMgr>.Instance.specificCapabilityInfoList[arrow.index];
        }
        // The arrow tier's ability: a blank row (no buff, no proj) when none is rolled.
        SpecificCapabilityScript sc = scInfo.index >= 0 ? Singleton<ScriptMgr>.Instance.SpecificCapabilityScript[scInfo.index] : new SpecificCapabilityScript();
        if (sc.type == SpecificCapabilityType.ATT_PER)
            att += att * scInfo.value * 0.01f;
        if (sc.proj >= 0)
            LaunchProjectile(skill, sc.proj, pos, owner);
        float percent = skill.att;
        if (owner is Player)
            percent += PlayerPrefs.GetInt("SKILL_LV" + skill.index) * skill.add;
        att = owner.GetTotalDamage(att) * percent * 0.01f * script.att * 0.01f;

        BaseCharacter target = GetTarget(owner);
        ObjectPool pool = SingletonMonoBehaviour<ObjectPoolMgr>.Instance.GetProjectile(projIndex);
        for (int i = 0; i < script.count; i++)
        {
            Vector3 start = pos + script.offset + Vector3.Scale(script.randMin, Random.insideUnitSphere);
            Vector3 dir = owner.viewDir;
            if (script.type == ProjType.STAGE_AREA)
            {
                // Arrow rain: falls from random points of the stage's projectile area.
                start = SingletonMonoBehaviour<StageMgr>.Instance.GetRandProjAreaPosition();
                dir = Vector3.down;
            }
            else if (target != null)
            {
                dir = (target.GetDestPosition(start) - start).normalized;
            }
            pool.GetObject().GetComponent<Projectile>().Init(script, owner, att, start, dir, sc.buff, scInfo.value);
        }

        if (script.effect >= 0)
            SingletonMonoBehaviour<EffectMgr>.Instance.Launch(script.effect, pos);
    }

    BaseCharacter GetTarget(BaseCharacter owner)
    {
        BaseCharacter target = null;
        float min = float.MaxValue;
        foreach (var t in owner.targetList)
        {
            float d = Vector3.Distance(owner.position, t.position);
            if (!t.isDie && d < min)
            {
                min = d;
                target = t;
            }
        }
        return target;
    }
}
