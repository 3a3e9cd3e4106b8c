/*
 * On Awake, initialises the quest panel and opens the attendance panel when no attendance time is
 * saved or the saved time is not in the future; notification pulses are reached by NotifyType
 * index.
 */
using UnityEngine;

public class NotifyMgr : SingletonMonoBehaviour<NotifyMgr>
{
	public AttendanceCheckMgrUI attendanceCheck;

	public QuestMgrUI quest;

	public NotifyColorChange[] notifys;

	private void Awake()
	{
		quest.Init();
		quest.CheckValueNotify();

		string s = PlayerPrefs.GetString("ATTENDANCE_CHECK");
		if (string.IsNullOrEmpty(s))
		{
			attendanceCheck.gameObject.SetActive(true);

			return;
		}

		// DateTime.Parse throws if the saved string cannot be read as a date.
		System.DateTime before = System.DateTime.Parse(s);

		System.DateTime after = System.DateTime.Now;

		System.TimeSpan diff = before - after;

		// diff is the saved time minus now, so it stays positive only while the saved time is
		// still ahead.
		if (diff.TotalSeconds <= 0)
		{
			attendanceCheck.gameObject.SetActive(true);
		}
	}

	public void Quest()
	{
		quest.CheckValueNotify();
	}

	public void Active(NotifyType type)
	{
		// The enum value is used as the array index, so notifys must follow NotifyType order.
		notifys[(int)type].Active();
	}

	public void Stop(NotifyType type)
	{
		notifys[(int)type].Stop();
	}
}
