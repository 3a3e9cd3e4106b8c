/*
 * Calls ReleaseObject on any BaseCharacter entering this trigger.
 */
using UnityEngine;

public class ReleaseTrigger : MonoBehaviour
{
	void OnTriggerEnter2D (Collider2D coll)
	{
		BaseCharacter obj = coll.GetComponent<BaseCharacter>();

		if(obj)
			obj.ReleaseObject();

	}
}
