/*
 * Move state: entering zeroes the rigidbody velocity, and each frame the owner steps along viewDir
 * at its speed.
 */
using UnityEngine;

public class CharacterStateMove : State
{
	public CharacterStateMove(BaseCharacter character) : base(character)
	{

	}

	public override void Enter(object[] ar = null) {

		owner.SetAnimation(CharState.MOVE);

		owner.rb.velocity = Vector2.zero;

	}


	public override void Exit() {

	}

	public override void Update()
	{
		Vector3 m = owner.viewDir * owner.info.speed * Time.deltaTime;
		owner.position += m;
	}
}
