using UnityEngine;

public class Npc : BaseCharacter
{
    public virtual void NpcInit()
    {
    }

    protected virtual void Knockback()
    {
    }
}
