/*
 * Idle state: entering ends any attack, plays the idle animation and notifies the owner through
 * StateIdle.
 */
using UnityEngine;

public class CharacterStateIdle : State
{

	public CharacterStateIdle(BaseCharacter character) : base(character)
	{

	}

	public override void Enter(object[] ar = null) {

		owner.AttEnd();

		owner.SetAnimation(CharState.IDLE);

		owner.StateIdle();

	}


	public override void Exit() {

	}



	public override void Update()
	{ 

	}
}
