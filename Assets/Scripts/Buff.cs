/*
 * Timed status effects on a character. The Buff constructor copies duration and type from its
 * BuffScript, launches the visual effect and hands itself to the owner's BuffMgr. That manager
 * calls Active for a new buff or refreshes a matching one, then calls Update every frame and
 * DeActive when time runs out. Each subclass changes one stat in Active and undoes it in DeActive,
 * or acts once, or acts on a one-second tick.
 */
using UnityEngine;
public class Buff
{
	
	public float time;
	public GameObject prefab;
	public BuffScript script;
	public BaseCharacter owner;
	public BaseCharacter caster;
	public BuffType type;
	/// <summary>
	/// When set, refreshing a matching buff runs Active again instead of only resetting its timer.
	/// </summary>
	public bool isRepeat;
	public Buff(BuffScript _script, BaseCharacter _owner, BaseCharacter _caster)
	{
		script = _script;
		owner = _owner;
		caster = _caster;
        time = script.time;

		type = script.type;
        if (script.effect >= 0)
        {
			SingletonMonoBehaviour<EffectMgr>.Instance.Launch(script.effect, owner);
        }
		// Active can run here, from the base constructor, before a subclass constructor body such
		// as the one setting isRepeat. Without a BuffMgr the buff is neither activated nor
		// tracked.
		if (owner.buffMgr)
			owner.buffMgr.Active (this);
	}

	public virtual void Update()
	{ 
	}
	public virtual void Active()
	{
	}
	/// <summary>
	/// Overrides call this first to release the effect, then undo their own stat change.
	/// </summary>
	public virtual void DeActive()
	{
        SingletonMonoBehaviour<EffectMgr>.Instance.ReleaseEff(script.effect,owner);
	}
}

//공격력 퍼센트 증가
public class BuffAddAttPer : Buff
{
	float value;
	public BuffAddAttPer(BuffScript _script, BaseCharacter _owner, BaseCharacter _caster) : base(_script, _owner, _caster)
	{
	}
	public override void Active()
	{
		owner.AddAttPer(script.value);
	}
	public override void DeActive()
	{
		base.DeActive ();
		owner.AddAttPer(-script.value);
	}
}

//방어력 퍼센트 감소
public class BuffAddDefPer : Buff
{
	float value;
	public BuffAddDefPer(BuffScript _script, BaseCharacter _owner, BaseCharacter _caster) : base(_script, _owner, _caster)
	{
		// A refresh of a matching buff runs Active again.
		isRepeat = true;
	}
	public override void Active()
	{
		owner.AddDefPer(-script.value);
	}
	public override void DeActive()
	{
		base.DeActive ();
		owner.AddDefPer(script.value);
	}
}

//공격력 증가
public class BuffAddAtt : Buff
{
	float value;
	public BuffAddAtt(BuffScript _script, BaseCharacter _owner, BaseCharacter _caster) : base(_script, _owner, _caster)
	{
	}
	public override void Active()
	{
		// The bonus is stored so DeActive removes the same amount even if total damage changes
		// meanwhile; for example, 20 percent of 150 damage adds 30.
		value = script.value * owner.GetTotalDamage() * 0.01f;
		owner.AddAtt(value);
	}
	public override void DeActive()
	{
		base.DeActive ();
		owner.AddAtt(-value);
	}
}
//크리티컬 증가
public class BuffCritical : Buff
{
	public BuffCritical(BuffScript _script, BaseCharacter _owner, BaseCharacter _caster) : base(_script, _owner, _caster)
	{
	}
	public override void Active()
	{
		owner.AddCritical(script.value);
	}
	public override void DeActive()
	{
		base.DeActive ();
		owner.AddCritical(-script.value);
	}
}

//이속 증가
public class BuffSpeed : Buff
{
	public BuffSpeed(BuffScript _script, BaseCharacter _owner,BaseCharacter _caster) : base(_script, _owner, _caster)
	{
	}
	public override void Active()
	{
        owner.SetColor(script.color);
		// With value 30, multi 1 gives a 1.3 multiplier and multi -1 gives 0.7.
		float mul = (100 + script.value * script.multi) * 0.01f;
		owner.MultiSpeed(mul);
	}
	public override void DeActive()
	{
		base.DeActive ();
		owner.RevertSpeed();
        owner.RevertColor();
	}
}
//이속 감소
public class BuffSlow : Buff
{
	public BuffSlow(BuffScript _script, BaseCharacter _owner, BaseCharacter _caster) : base(_script, _owner, _caster)
	{
	}
	public override void Active()
	{
        owner.SetColor(script.color);
		float mul = (100 + script.value * script.multi) * 0.01f;
		owner.MultiSpeed(mul);
	}
	public override void DeActive()
	{
		base.DeActive ();
		owner.RevertSpeed();
        owner.RevertColor();
	}
}
//회복
public class BuffHeal : Buff
{
	float value;
	public BuffHeal(BuffScript _script, BaseCharacter _owner, BaseCharacter _caster) : base(_script, _owner, _caster)
	{
		isRepeat = true;
	}
	public override void Active()
	{
		// Passes value percent of info.maxHp to SetHp once; for example, 10 percent of 500 is 50.
		// There is no DeActive override, so nothing is undone on expiry.
		value = owner.info.maxHp * script.value * 0.01f;
		owner.SetHp(value);
	}

}

//보호막
public class BuffShield: Buff
{
	public BuffShield(BuffScript _script, BaseCharacter _owner,  BaseCharacter _caster) : base(_script, _owner, _caster)
	{
	}
	public override void Active()
	{
		owner.AddShield(script.value);
	}
	public override void DeActive()
	{
		base.DeActive ();
		owner.AddShield(-script.value);
	}
}
//경직
public class BuffStun : Buff
{
	public BuffStun(BuffScript _script, BaseCharacter _owner, BaseCharacter _caster) : base(_script, _owner, _caster)
	{
		isRepeat = true;
	}
	public override void Active()
	{
        // The stun lasts script.time, the same length as the buff.
        object[] param = new object[]{script.time};
		owner.ChangeState(CharState.STUN,param);
	}
	public override void DeActive()
	{
		base.DeActive();
	}    
}

//지속데미지
public class BuffDot : Buff
{
	float checkTime;
	float value;
	public BuffDot(BuffScript _script, BaseCharacter _owner, BaseCharacter _caster) : base(_script, _owner, _caster)
	{
	}
	public override void Active()
	{
		// The first tick comes one second after activation, not at once.
		checkTime = Time.time;
        owner.SetColor(script.color);
		//공격력 퍼센티지
		value =  script.value * caster.GetTotalDamage() * 0.01f;
	}
	/// <summary>
	/// Deals the stored damage once at least a second has passed since the last tick; value 10 with
	/// caster damage 200 gives 20 per tick.
	/// </summary>
	public override void Update()
	{
		float diff = Time.time - checkTime;
		if (diff >= 1)
		{
			checkTime = Time.time;
			owner.OnDamagedPoison(value, script.color);
		}
	}
	public override void DeActive()
	{
		base.DeActive ();
        owner.RevertColor();
    }
}
//치명타 확률 적립
public class BuffCriChance : Buff
{
	public BuffCriChance(BuffScript _script, BaseCharacter _owner, BaseCharacter _caster) : base(_script, _owner, _caster)
	{
	}
	public override void Active()
	{
		owner.AddCriLuck(script.value);
	}
	public override void DeActive()
	{
		base.DeActive();
		owner.AddCriLuck(-script.value);
	}
}

//지속회복
public class BuffDotHeal : Buff
{
	float value;
	float checkTime;
	public BuffDotHeal(BuffScript _script, BaseCharacter _owner, BaseCharacter _caster) : base(_script, _owner, _caster)
	{
	}
	/// <summary>
	/// Heals once at activation, then again each second in Update, with the amount fixed at
	/// activation from owner.maxHp.
	/// </summary>
	public override void Active()
	{
		checkTime = Time.time;
		value = owner.maxHp * script.value * 0.01f;
		owner.SetHp(value);
	}
	public override void Update()
	{
		float diff = Time.time - checkTime;
		if (diff >= 1)
		{
			checkTime = Time.time;
			owner.SetHp(value);
		}
	}

}
//관통
public class BuffPenetrate : Buff
{
	public BuffPenetrate(BuffScript _script, BaseCharacter _owner,BaseCharacter _caster) : base(_script, _owner, _caster)
	{
	}
	public override void Active()
	{
		owner.AddPenetrate(script.value);
	}
	public override void DeActive()
	{
		base.DeActive ();
		owner.AddPenetrate(-script.value);
	}
}

//명중증가
public class BuffAddAccuracy : Buff
{
	public BuffAddAccuracy(BuffScript _script, BaseCharacter _owner, BaseCharacter _caster) : base(_script, _owner, _caster)
	{
    }
	public override void Active()
	{
		owner.AddAccuracy(script.value);
	}
	public override void DeActive()
	{
		base.DeActive ();
		owner.AddAccuracy(-script.value);
	}
}

//체력 감소 퍼센티지
public class BuffHpDecrease : Buff
{
	public BuffHpDecrease(BuffScript _script, BaseCharacter _owner, BaseCharacter _caster) : base(_script, _owner, _caster)
	{
	}
	public override void Active()
	{
		float value = owner.maxHp;
		// Subtracts value percent of maxHp once through a negative SetHp; nothing is restored on
		// expiry.
		value *= (script.value * 0.01f);
		owner.SetHp(-value);
	}
}
//시전자 체력회복
public class BuffHpRegen : Buff
{
	public BuffHpRegen(BuffScript _script, BaseCharacter _owner, BaseCharacter _caster) : base(_script, _owner, _caster)
	{
	}
	public override void Active()
	{
		// Heals the caster rather than the buff's owner and shows the localized heal text above
		// the caster in green.
		float value = caster.maxHp;
		value *= (script.value * 0.01f);
		caster.SetHp(value);
		string HealText = SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage("회복");
		caster.LaunchAttText(HealText, Color.green);
	}
}
