/*
 * Keeps one character's on-hit buffs. Add stores or refreshes them, Update counts their timers
 * down each frame, and ApplyBuff hands every stored buff to the target of a hit. A buff leaves the
 * list by expiring, by being used once when isOnce is set, or through Remove or Clear, and each
 * path calls DeActive first so its caster effect is released.
 */
using System.Collections.Generic;
using UnityEngine;
public class AddAttBuffMgr : MonoBehaviour
{
	private List<AddAttBuff> buffList = new List<AddAttBuff>();
	public void Update()
	{
		// The index only advances when nothing was removed, so the element that slides into slot i
		// is not skipped.
		for (int i = 0; i < buffList.Count;)
		{
			AddAttBuff buff = buffList[i];
			if(!buff.script.isNoTimer)
				buff.time -= Time.deltaTime;
			if(buff.time <= 0)
			{
				buff.DeActive();
				buffList.RemoveAt(i);
				continue;
			}
			++i;
		}
	}
	public void ApplyBuff(BaseCharacter enumy,BaseCharacter caster)
	{
		for (int i = 0; i < buffList.Count;)
		{
			AddAttBuff buff = buffList[i];
			buff.ApplyBuff(caster, enumy);
			if (buff.script.isOnce)
			{
				buff.DeActive();
				buffList.RemoveAt(i);
				continue;
			}
			++i;
		}
	}
	public void Remove(BuffType type)
	{
		// Only the first buff of the given type is removed; others of that type stay.
		AddAttBuff found = buffList.Find(delegate(AddAttBuff buff)
		                          {
			return buff.type == type;
		});
		if (found != null)
		{
			found.DeActive();
			buffList.Remove(found);
		}
	}
	public void Clear()
	{
		for (int i = 0; i < buffList.Count; ++i)
		{
			buffList[i].DeActive();
		}
		buffList.Clear();
	}
	public void Add( BuffScript script, BaseCharacter owner, float time, float value)
	{
		// Time and value are set on a new BuffScript built from the passed one, so the caller's
		// script keeps its own numbers.
		BuffScript bscript = new BuffScript(script);
		bscript.value = value;
		bscript.time = time;
		// The AddAttBuff, and so its caster effect launch, is created before the duplicate check.
		// A match needs equal index, value and time, so the same buff with another value is stored
		// separately.
		AddAttBuff buff = new AddAttBuff(bscript, owner);
		//이미 적용중이면 시간을 갱신한다..
		AddAttBuff found = buffList.Find(delegate(AddAttBuff _buff)
		                  {
			return (_buff.script.index == buff.script.index &&
			        _buff.script.value == buff.script.value
			        && _buff.script.time == buff.script.time );
		});
		if (found != null)
		{
			found.time = buff.script.time;
		}
		else
		{
			buffList.Add(buff);
		}
	}
	public void Add(BuffScript script, BaseCharacter owner)
	{
		AddAttBuff buff = new AddAttBuff(script, owner);
		//이미 적용중이면 시간을 갱신한다..
		AddAttBuff found = buffList.Find(delegate(AddAttBuff _buff)
		                         {
			return (_buff.script.index == buff.script.index &&
			        _buff.script.value == buff.script.value
			        && _buff.script.time == buff.script.time );
		});
		if (found != null)
		{
			found.time = buff.script.time;
		}
		else
		{
			buffList.Add(buff);
		}
	}
}
