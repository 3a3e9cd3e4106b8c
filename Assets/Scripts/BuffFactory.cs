/*
 * Turns a BuffScript into the matching Buff subclass. The three Create overloads differ in who the
 * caster is and whether time and value are set on a new BuffScript built from the given one, and
 * all of them end in CreateBuff. The created buff is not kept here, because its base constructor
 * registers it with the owner's BuffMgr.
 */
using UnityEngine;
public class BuffFactory : Singleton<BuffFactory>
{
	//투사체에서 넘어오는 버프
	public void Create(BuffScript script, BaseCharacter owner, float time, float value)
	{
		// The owner is also passed as caster, so a percent-of-damage buff such as DOT reads the
		// owner's own damage.
		BuffScript bscript = new BuffScript(script);
		bscript.value = value;
		bscript.time = time;
		CreateBuff(bscript, owner , owner);
	}

	//카드에서 넘어오는 버프 ( 시전자가 다른 버프 )
	public void Create(BuffScript script, BaseCharacter owner, BaseCharacter caster, float time, float value)
	{
		BuffScript bscript = new BuffScript(script);
		bscript.time = time;
		bscript.value = value;
		CreateBuff(bscript, owner , caster);
	}

	//능력치에서 넘어오는 버프는 건너뛰고 여기로
	public void Create(BuffScript script, BaseCharacter owner, BaseCharacter caster)
	{
		// The script is used as given, without a new BuffScript, so its time and value stay
		// unchanged.
		CreateBuff(script, owner, caster);
	}



	private void CreateBuff(BuffScript script, BaseCharacter owner, BaseCharacter caster)
	{
		Buff buff = null;
		// A type with no case here reaches default and creates no buff.
		switch (script.type)
		{
		case BuffType.ADD_ATT://공격력 증가
			buff = new BuffAddAtt(script, owner, caster);
			break;
		case BuffType.ADD_ATT_PER://공격력 퍼센트 증가
			buff = new BuffAddAttPer(script, owner, caster);
			break;
		case BuffType.ADD_DEF_PER://방어력 퍼센트
			buff = new BuffAddDefPer(script, owner, caster);
			break;
		case BuffType.ADD_ACCURACY://명중률
			buff = new BuffAddAccuracy(script, owner, caster);
			break;
		case BuffType.CRITICAL://치명타
			buff = new BuffCritical(script, owner, caster);
			break;
		case BuffType.SPEED://이속 증가
			buff = new BuffSpeed(script, owner, caster);
			break;
		case BuffType.HEAL://체력회복
			buff = new BuffHeal(script, owner, caster);
			break;
		case BuffType.STUN://경직
			buff = new BuffStun(script, owner, caster);
			break;
		case BuffType.DOT://지속 대미지
			buff = new BuffDot(script, owner, caster);
			break;
		case BuffType.SHIELD://보호막
			buff = new BuffShield(script, owner, caster);
			break;
		case BuffType.CRI_CHANCE://치명타 확률 적립
			buff = new BuffCriChance(script, owner, caster);
			break;
		case BuffType.HEAL_DOT://지속회복
			buff = new BuffDotHeal(script, owner, caster);
			break;
		case BuffType.PENETRATE://관통
			buff = new BuffPenetrate(script, owner, caster);
			break;
		case BuffType.AVOID://회피
			buff = new BuffAvoid(script, owner, caster);
			break;
		case BuffType.HP_DECREASE:
			buff = new BuffHpDecrease(script, owner, caster);
			break;
		case BuffType.HP_REGEN:
			buff = new BuffHpRegen(script, owner, caster);
			break;
		default:
			break;
		}
	}
}
