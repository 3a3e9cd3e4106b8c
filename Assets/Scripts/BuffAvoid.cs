/*
 * Buff that adds the script's value to its owner's avoid while active.
 */
using UnityEngine;

public class BuffAvoid : Buff
{
    public BuffAvoid(BuffScript _script, BaseCharacter _owner, BaseCharacter _caster) : base(_script, _owner, _caster)
    {
    }

    public override void Active()
    {
        owner.AddAvoid(script.value);
    }

    public override void DeActive()
    {
        base.DeActive();
        // Adding the negated value undoes the bonus from Active.
        owner.AddAvoid(-script.value);
    }
}
