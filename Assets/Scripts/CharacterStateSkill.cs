using UnityEngine;

public class CharacterStateSkill : State
{
	float time;

	public CharacterStateSkill(BaseCharacter character) : base(character)
	{

	}

	/// <summary>
	/// ar[0] must be a SkillScript. Negative projectile, buff or effect values turn that part off.
	/// A projectile is launched here only when directProj is set.
	/// </summary>
	public override void Enter(object[] ar = null) {

		SkillScript safe = ar[0] as SkillScript;

		owner.AttEnd();

		// 코스튬 애니메이션 스킬 변경 없이 호출하는 오류 해결
		owner.ChangeSkill(safe);

		// Camera.main must have a ShakePosition component when isShake is set.
		if(safe.isShake == true)
			Camera.main.GetComponent<ShakePosition>().Shake();

		if (safe.projectile >= 0 && safe.directProj == true)
			owner.LaunchProjectile(safe, safe.projectile);

		if (safe.buff >= 0)
			owner.LaunchBuff(safe);

		if (safe.effect >= 0)
			SingletonMonoBehaviour<EffectMgr>.Instance.Launch(safe.effect, owner);

		// With a duration of zero or less, time is zero and the first Update goes back to IDLE.
		time = 0.0f;
		if (safe.duration > 0.0f) {
			time = safe.duration;
		}
	}


	/// <summary>
	/// Goes back to the attack setup that AttEnd had turned off when the state began.
	/// </summary>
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
