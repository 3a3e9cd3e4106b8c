/*
 * A state whose enter, exit and update all do nothing.
 */
using UnityEngine;

public class CharacterStateFlying : State
{
	public CharacterStateFlying(BaseCharacter character) : base(character)
	{
	}

	public override void Enter(object[] ar = null) {
    }


    public override void Exit() {

	}



	public override void Update()
	{ 

	}
}
