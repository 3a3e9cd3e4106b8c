/*
 * Moves the object each frame by move times speed along its own axes. With a positive time it
 * either deactivates when time runs out or reverses direction and restarts the countdown, bouncing
 * back and forth. Disabling restores the starting time, speed and local position, so the next
 * enable replays from the start.
 */
using UnityEngine;

public class MoveAnimationUI : MonoBehaviour
{
	public float speed;
	public Vector3 move;
	public float time;
	float revertTime;
	float revertSpeed;
	bool isTimer;

	Vector3 origin;

	public bool timerDisable;
	public bool repeatUpDown;

	void Awake()
	{
		// Zero or negative time means the object moves indefinitely with no timer.
		isTimer = time > 0;
		revertTime = time;
		revertSpeed = speed;
		origin = transform.localPosition;
	}

	void Update()
	{
		transform.Translate(move * speed * Time.deltaTime);

		if (isTimer)
		{
			time -= Time.deltaTime;
			if(time <= 0)
			{
				//disable
				if(timerDisable)
				{
					gameObject.SetActive(false);
				}
				else if(repeatUpDown)
				{
					time = revertTime;
					//방향 바꿈
					speed *= -1;
				}
			}
		}
	}

	void OnDisable()
	{
		time = revertTime;
		speed = revertSpeed;

		transform.localPosition = origin;
	}
}
