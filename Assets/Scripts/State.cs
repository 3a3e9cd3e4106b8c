/*
 * Base character state with empty virtual hooks; StateMgr calls Enter, Exit and Update, and calls
 * Overlap when the current state is requested again.
 */
using UnityEngine;

public class State {

    protected BaseCharacter owner;

    public State(BaseCharacter character)
	{
        owner = character;
    }

    public virtual void Enter(object[] ar = null) {

    }

    public virtual void Overlap()
	{

	}


	public virtual void Exit()
	{ 

	}

    public virtual void Update()
	{ 

	}

}
