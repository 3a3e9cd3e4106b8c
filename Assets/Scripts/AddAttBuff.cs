/*
 * Wraps a BuffScript carried by an attacker so each hit can pass its effect on to the target;
 * AddAttBuffMgr owns the timer and calls ApplyBuff and DeActive.
 */
using UnityEngine;

public class AddAttBuff
{
	public float time;
	public BuffScript script;
	public BuffType type;
	public BaseCharacter owner;

	public AddAttBuff(BuffScript buff, BaseCharacter _owner)
	{
		script = buff;
		owner = _owner;
		time = script.time;
		type = script.type;
		// A casterEffect below zero launches no visual effect; a launched one lasts script.time.
		if (script.casterEffect >= 0)
		{
			SingletonMonoBehaviour<EffectMgr>.Instance.Launch (script.casterEffect, owner, script.time);

		}
	}
	public void ApplyBuff(BaseCharacter owner, BaseCharacter enumy)
	{
		switch(type)
		{
		case BuffType.DOT:
			// The five-argument Create makes the hit target the buff's owner and this attacker its
			// caster.
			Singleton<BuffFactory>.Instance.Create(script,enumy,owner,script.time,script.value);
			break;
		case BuffType.SPEED:
			// SPEED on the target always lasts 1.3 seconds, whatever script.time holds.
			Singleton<BuffFactory>.Instance.Create(script,enumy,owner,1.3f,script.value);
			break;
		case BuffType.STUN:
			if(Util.Rand (script.value))
			{
				//1~5초중 하나선택
				float time = Util.Rand(1f,5f);
				object[] param = new object[]{time};
				enumy.ChangeState(CharState.STUN,param);
			}
			break;
		}
	}
	public void DeActive()
	{
		SingletonMonoBehaviour<EffectMgr>.Instance.ReleaseEff(script.casterEffect, owner);
	}
}
