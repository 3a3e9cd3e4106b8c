/*
 * Decides when a character's skill fires. SkillTimer tries once per cooldown period, optionally
 * only when a living target is in range, while SkillCheckHp fires once the reported hp falls to a
 * threshold. A once-only skill stops both after it fires.
 */
using UnityEngine;

public abstract class SkillProgress
{
	protected BaseCharacter owner;

	protected SkillScript script;

	protected bool isOnce = false;

	public abstract void Update();
	public abstract void CheckHp(float hp);

	public SkillProgress(BaseCharacter _owner, SkillScript skill)
	{
		owner = _owner;
		script = skill;
	}
}

public class SkillTimer : SkillProgress
{
	private float time;
	private float cool;

	public SkillTimer(BaseCharacter _owner, SkillScript skill) : base(_owner, skill)
	{
		time = skill.coolTime;
	}

	void Active()
	{
		if (owner.IsCastingOrSkill()) return;
		if (owner.IsStun()) return;

		if (script.castingTime > 0.0f)
			owner.SkillCasting(script);
		else
			owner.UseSkill(script);

		isOnce = script.isOnce;


	}

	public override void Update()
	{
		if (isOnce) return;

		cool += Time.deltaTime;
		// For example, with coolTime 3 and dist 5: at 3 s, if the target is 6 away or the owner is
		// busy or stunned, nothing fires, cool resets and the next try comes at 6 s.
		if (cool >= time)
		{
			cool = 0.0f;

			if (script.dist > 0.0f)
			{
				if (owner.destTarget != null && !owner.destTarget.isDie)
				{
					float dist = Vector3.Distance(owner.destTarget.position, owner.position);
					if (dist <= script.dist)
					{
						Active();
					}
				}
			}
			else
			{
				Active();
			}
		}
		owner.SkillCool(cool, time);
	}

	public override void CheckHp(float hp)
	{

	}
}

public class SkillCheckHp : SkillProgress
{

	private float checkHp;


	public SkillCheckHp(BaseCharacter _owner, SkillScript skill) : base(_owner, skill)
	{
		checkHp = skill.value;
	}

	public override void Update()
	{

	}

	public override void CheckHp(float hp)
	{
		if (isOnce) return;

		// For example, with value 30, hp 31 returns and hp 25 fires; unless isOnce, it fires again
		// on each later call at or below 30.
		if (hp > checkHp) return;


		if (script.castingTime > 0.0f)
			owner.SkillCasting(script);
		else
			owner.UseSkill(script);

		isOnce = script.isOnce;
	}
}
