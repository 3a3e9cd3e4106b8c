using UnityEngine;

/// <summary>
/// A pooled shot: flies straight for its duration and hits the characters its owner targets.
/// </summary>
public class Projectile : MonoBehaviour
{
    ProjectileScript script;
    BaseCharacter owner;
    float att;
    Vector3 dir;
    float time;
    int abilityBuff;
    float abilityTime;

    void Awake()
    {
        GetComponent<Collider2D>().isTrigger = true;
    }

    public void Init(ProjectileScript _script, BaseCharacter _owner, float _att, Vector3 position, Vector3 _dir, int _abilityBuff, float _abilityTime)
    {
        script = _script;
        owner = _owner;
        att = _att;
        dir = _dir;
        time = script.durationTime;
        abilityBuff = _abilityBuff;
        abilityTime = _abilityTime;
        transform.position = position;
    }

    void Update()
    {
        transform.position += dir * script.spd * Time.deltaTime;
        time -= Time.deltaTime;
        if (time <= 0)
            ReleaseObject();
    }

    /// <summary>
    /// The projectile's buff goes on the owner's on-hit buffs, so the hit applies it; the arrow
    /// ability's buff goes on the target for the ability's rolled time. A through projectile keeps
    /// flying.
    /// </summary>
    void OnTriggerEnter2D(Collider2D coll)
    {
        BaseCharacter target = coll.GetComponent<BaseCharacter>();
        if (!gameObject.activeSelf || !target || target.isDie || !owner.targetList.Contains(target))
            return;

        if (script.buff >= 0)
            owner.LaunchBuff(script.buff);
        if (abilityBuff >= 0)
        {
            BuffScript buff = Singleton<ScriptMgr>.Instance.GetBuff(abilityBuff);
            Singleton<BuffFactory>.Instance.Create(buff, target, owner, abilityTime, buff.value);
        }
        owner.OnHitProj(target, att, transform.position);
        if (script.collEffect >= 0)
            SingletonMonoBehaviour<EffectMgr>.Instance.Launch(script.collEffect, transform.position);
        if (!script.isThrough)
            ReleaseObject();
    }

    public void ReleaseObject()
    {
        SingletonMonoBehaviour<ObjectPoolMgr>.Instance.projectileList[script.index].ReleaseObject(gameObject);
    }
}
