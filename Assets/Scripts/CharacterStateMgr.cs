/*
 * Registers one reused instance of each of eight character states under its CharState key, so
 * state fields persist between entries.
 */
using UnityEngine;

public class CharacterStateMgr : StateMgr
{
	public CharacterStateMgr(BaseCharacter character) : base(character)
	{

	}

	/// <summary>
	/// Must run once before ChangeState; a second call throws because AddState uses Dictionary.Add.
	/// </summary>
	public override void Initialize()
	{
		AddState(CharState.IDLE, new CharacterStateIdle(owner));
		AddState(CharState.MOVE, new CharacterStateMove(owner));
		AddState(CharState.ATTACK, new CharacterStateAttack(owner));
		AddState(CharState.CASTING, new CharacterStateCasting(owner));
		AddState(CharState.SKILL, new CharacterStateSkill(owner));
		AddState(CharState.DAMAGE, new CharacterStateDamage(owner));
		AddState(CharState.STUN, new CharacterStateStun(owner));
		AddState(CharState.DEAD, new CharacterStateDead(owner));



	}

}
