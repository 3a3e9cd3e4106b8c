/*
 * Attack state: entering switches the owner to attack mode and plays the attack animation, leaving
 * calls AttEnd, and re-entering does nothing.
 */
using UnityEngine;

public class CharacterStateAttack : State
{
	public CharacterStateAttack(BaseCharacter character) : base(character)
	{

	}

	public override void Overlap()
	{

	}

	public override void Enter(object[] ar = null) {

		owner.ChangeAtt();

		owner.SetAnimation(CharState.ATTACK);

	}


	public override void Exit() {

		owner.AttEnd();
	}

	public override void Update()
	{ 

	}
}
