/*
 * Makes an object wander: after each random interval it picks a new random yaw, moves along that
 * heading every frame and eases its rotation toward it.
 */
using UnityEngine;

// N 부터 M 중에 해당 시간 체크했다가. 방향 바꾸어준다. (팔방무늬)

public class CharacterRandMove : MonoBehaviour
{
	public Vector2 vDuration;
	public float speed;

	/// <summary>
	/// Starts at zero, so the first Update picks a heading at once.
	/// </summary>
	private float time;

	Quaternion targetRotation;

	Vector3 view = Vector3.forward;

	void Update () {

		time -= Time.deltaTime;
		if (time <= 0.0f)
		{
			time = Util.Rand(vDuration.x, vDuration.y);
			Rotate();
		}


	
		transform.position += view * speed * Time.deltaTime;

		// 방향 돌리기.
		
		transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, 0.1f);
	}

	void Rotate()
	{

		targetRotation = Quaternion.Euler(0.0f, Util.Rand(0, 360), 0.0f);

		Vector3 viewDir = Vector3.forward;

		view =  targetRotation * viewDir;

		
	}
		
}
