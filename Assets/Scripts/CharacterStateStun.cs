/*
 * Stun state: entering stops the rigidbody and starts a stun effect for the given seconds, then it
 * counts down before returning the owner to MOVE.
 */
using UnityEngine;

public class CharacterStateStun : State {

    private float time;

    public CharacterStateStun(BaseCharacter character) : base(character)
	{
      
    }

    public override void Enter(object[] ar = null) {

        owner.rb.velocity = Vector2.zero;
        // ar[0] must be a boxed float; a boxed int or double throws InvalidCastException when
        // unboxed.
        time = (float)ar[0];
        SingletonMonoBehaviour<EffectMgr>.Instance.Launch(EffDefine.STUN, owner, time);
    }


    public override void Exit() {

    }

    public override void Update()
	{ 
        time -= Time.deltaTime;
        if (time <= 0.0f)
            owner.ChangeState(CharState.MOVE);

    }
}
