/*
 * Holds one character's active Buffs. Active adds a new buff or refreshes a matching one, Update
 * ticks and expires them, and DeactiveBuff and Clear end them early, each calling DeActive.
 */
using System.Collections.Generic;
using UnityEngine;
public class BuffMgr : MonoBehaviour
{
	private BaseCharacter owner;
	public List<Buff> buffList = new List<Buff>();

	private void Awake()
	{
		owner = gameObject.GetComponent<BaseCharacter>();
	}
	public void Update()
	{
		for (int i = 0; i < buffList.Count;)
		{
			Buff buff = buffList[i];
			buff.Update();
			// Buff.Update runs before the countdown, so a ticking buff can still tick on its last
			// frame.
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
	public void DeactiveBuff(BuffType type)
	{
		Buff a = buffList.Find(delegate(Buff buff)
		                       {
			return buff.type == type;
		});
		if (a != null)
		{
			a.DeActive();
			buffList.Remove(a);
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
	public void Active(Buff add)
	{
		//이미 적용중이면 기존 버프의 시간을 갱신할 것..
		Buff a = buffList.Find(delegate(Buff _buff)
		                  {
			// A match needs equal index, value and time; the matched buff's timer is reset to the
			// full time and the passed buff is not stored.
			return (_buff.script.index == add.script.index &&
			        _buff.script.value == add.script.value
			        && _buff.script.time == add.script.time );
		});
		if (a != null)
		{
			a.time = add.script.time;
			//중첩되는 버프일 경우. 체력회복처럼 갱신을 해줘야만 할 때.
			if (a.isRepeat)
			{
				a.Active();
			}
		}
		else
		{
			add.Active();
			buffList.Add(add);
			
		}
	}




}
