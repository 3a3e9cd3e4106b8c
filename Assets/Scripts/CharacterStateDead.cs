/*
 * Death state: entering plays the dead animation, and with no update it stays until another state
 * is requested.
 */
using UnityEngine;

public class CharacterStateDead : State
{
	public CharacterStateDead(BaseCharacter character) : base(character)
	{

	}

	public override void Enter(object[] ar = null) {

		owner.SetAnimation(CharState.DEAD);

	}


	public override void Exit() {

	}



	public override void Update()
	{ 

	}
}
