/*
 * Moves any Npc that enters back to the stage's npcPoint position.
 */
using UnityEngine;

public class ReStartPositionTrigger : MonoBehaviour {

	private void OnTriggerEnter2D(Collider2D coll) {

		Npc p = coll.GetComponent<Npc>();
		if(p) {
            p.position = StageMgr.Instance.npcPoint.position;
		}
	}
}
