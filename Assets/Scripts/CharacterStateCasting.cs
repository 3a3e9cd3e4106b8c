/*
 * Casting state: it takes the skill from the enter arguments, plays the casting clip and an
 * optional effect, then uses the skill once castingTime has run down.
 */
using UnityEngine;

public class CharacterStateCasting : State
{
	float time;

	SkillScript skill;

	public CharacterStateCasting(BaseCharacter character) : base(character)
	{

	}

	public override void Enter(object[] ar = null) {

		skill = ar[0] as SkillScript;

		owner.ani.Play("archer_casting");

		// A negative castingEffect skips the effect.
		if(skill.castingEffect >= 0)
			SingletonMonoBehaviour<EffectMgr>.Instance.Launch(skill.castingEffect, owner, skill.castingTime);

		time = skill.castingTime;
	
	}


	public override void Exit() {

	}



	public override void Update()
	{ 
		time -= Time.deltaTime;
		if(time <= 0.0f)
		{
			owner.UseSkill(skill);
		}
	}
}
