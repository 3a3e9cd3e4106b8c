/*
 * Holds a character's states by CharState key and runs the current one on each Update.
 */
using UnityEngine;
using System.Collections.Generic;

public class StateMgr
{

	protected BaseCharacter owner;

	Dictionary<CharState, State> mapState = new Dictionary<CharState, State>();

	State currState;

	public CharState currIndex { get; private set; }

	public StateMgr(BaseCharacter character)
	{
		owner = character;
	}

	public void AddState(CharState index, State state)
	{
		mapState.Add(index, state);
	}


	public virtual void Initialize()
	{ 

	}


	public void Update()
	{
		if(currState != null) 
			currState.Update();
	}

	public void ChangeState(CharState index, object[] ar = null)
	{
		// currIndex starts at the enum's default, so a first call with that value finds no current
		// state and enters it here; later repeats only call Overlap.
		if(currIndex == index)
		{
			if (currState != null)
			{
				currState.Overlap();
			}
			else
			{
				currState = mapState[index];
				currIndex = index;
				currState.Enter(ar);
			}

		}
		else
		{
			if(currState != null)
				currState.Exit();

			// A key that was never registered throws KeyNotFoundException.
			currState = mapState[index];
			currIndex = index;
			currState.Enter(ar);

		}
	}

}
