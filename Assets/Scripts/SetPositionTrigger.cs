/*
 * On entry, snaps a living character's x coordinate to position.x and keeps its y and z.
 */
using UnityEngine;

public class SetPositionTrigger : MonoBehaviour
{

	public Vector3 position;

	private void OnTriggerEnter2D(Collider2D coll)
	{
		BaseCharacter obj = coll.GetComponent<BaseCharacter>();

		if(obj)
		{
			if(obj.isDie)
				return;

			Vector3 pos = obj.position;
			pos.x = position.x;
			obj.position = pos;
		}

	}
}
