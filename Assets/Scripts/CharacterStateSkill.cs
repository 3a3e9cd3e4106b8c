/*
 * Skill state: entering applies the skill from ar[0] (shake, direct projectile, buff, effect), and
 * after its duration the owner returns to IDLE.
 */
using UnityEngine;

public class CharacterStateSkill : State
{
	float time;

	public CharacterStateSkill(BaseCharacter character) : base(character)
	{

	}

	public override void Enter(object[] ar = null) {

		// ar[0] must be a SkillScript, or the lines below fail on null.
		SkillScript skill = ar[0] as SkillScript;

		owner.AttEnd();

		// 코스튬 애니메이션 스킬 변경 없이 호출하는 오류 해결
		owner.ChangeSkill(skill);

		if(skill.isShake == true)
			Camera.main.GetComponent<ShakePosition>().Shake();

		if (skill.projectile >= 0 && skill.directProj == true)
			owner.LaunchProjectile(skill, skill.projectile);

		if (skill.buff >= 0)
			owner.LaunchBuff(skill);

		if (skill.effect >= 0)
			SingletonMonoBehaviour<EffectMgr>.Instance.Launch(skill.effect, owner);

		// A duration of zero or less leaves time at 0, so the first Update already requests IDLE.
		time = 0.0f;
		if (skill.duration > 0.0f) {
			time = skill.duration;
		}
	}


	public override void Exit() {

		owner.ChangeAtt();
	}

	public override void Update()
	{ 

		time -= Time.deltaTime;
		if (time <= 0.0f)
		{
			owner.ChangeState(CharState.IDLE);
		}
	}
}
