/*
 * Ends the game through GameMgr when a Player enters this trigger.
 */
using UnityEngine;

public class CollisionGameTrigger : MonoBehaviour {

	private void OnTriggerEnter2D(Collider2D coll) {

		Player p = coll.GetComponent<Player>();
		if(p) {
			SingletonMonoBehaviour<GameMgr>.Instance.GameEnd();
			
		}
	}
}
