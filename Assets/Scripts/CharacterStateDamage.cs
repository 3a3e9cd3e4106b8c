/*
 * Hit-reaction state that waits a short delay, 0.5 s or 0.01 s for a Boss, then returns the owner
 * to MOVE.
 */
using UnityEngine;
public class CharacterStateDamage : State
{
	private float time;

	string[] arr = new string[] {  "hit1", "hit2"};

	public CharacterStateDamage(BaseCharacter character) : base(character)
	{
	
	}

	public override void Enter(object[] ar = null) {

		int rand = Util.Rand(0, arr.Length);

		time = 0.5f;

		if (owner is Boss)
			time = 0.01f;

	}


	public override void Exit() {

	}



	public override void Update()
	{ 
		// Checking time > 0 means MOVE is requested only once per entry.
		if (time > 0) {
			time -= Time.deltaTime;
			if (time <= 0) {

				owner.ChangeState(CharState.MOVE);
			}
		}
	}
}
