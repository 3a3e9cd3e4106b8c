/*
 * Jitters this object's local position around where it was when Shake started, for a set time,
 * then puts it back; isAwake starts a shake from Awake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class ShakePosition : MonoBehaviour
{
	public bool isShake;
	public bool isAwake;
	Vector3 originPosition;
	public float shakeAmount = 0.02f;
	public float time = 0.1f;
	private void Awake()
	{
		if (isAwake)
			Shake();
	}

	public void Shake(bool setTime = false, float _time = 1)
	{
		if (isShake)
			return;
		isShake = true;
		originPosition = transform.localPosition;
		// With setTime false, the inspector time is used and _time is ignored.
		float addTime = setTime? _time: time;
		StartCoroutine(StartShake(addTime));
	}
	IEnumerator StartShake(float time)
	{
		float duration = time;
		while(true)
		{
			duration -= Time.deltaTime;
			transform.localPosition = originPosition+UnityEngine.Random.insideUnitSphere*shakeAmount;
			if (duration <= 0)
			{
				break;
			}
			yield return null;
		}
		transform.localPosition = originPosition;
		isShake = false;
	}
}
