/*
 * Keeps the camera behind and above a target, dist back along world forward and height up, looking
 * at the target; with ExecuteInEditMode this also runs in the editor.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[ExecuteInEditMode]
public class FollowCamera : SingletonMonoBehaviour<FollowCamera>
{
	public Transform target;
	public float dist = 7.0f; // distance from the target, can change this value for zoom in or zoom out effect
	public float height = 5.0f;
	
	bool isShake;

	private Vector3 shake = Vector3.zero;
	public float time = 1;
	public float shakeAmount = 0.1f;

	public void SetTarget(Transform _target)
	{
		target = _target;
	}
	void Update()
	{
		if (target == null)
			return;
        this.transform.position = target.position - 1 * Vector3.forward * dist + Vector3.up * height;
        this.transform.LookAt(target.position);
		// The shake offset is added after LookAt, so it moves the camera without turning it.
		this.transform.position += shake;

	}

	public void Shake(float _time = 1)
	{
		// Calls made while a shake is running are ignored, not extended.
		if (isShake)
			return;
		isShake = true;
		StartCoroutine(StartShake(_time));
	}
	IEnumerator StartShake(float time)
	{
		float duration = time;
		while(true)
		{
			duration -= Time.deltaTime;
			shake= UnityEngine.Random.insideUnitSphere*shakeAmount;
			if (duration <= 0)
			{
				break;
			}
			yield return null;
		}
		shake = Vector3.zero;
		isShake = false;
	}
}
