/*
 * When a Box enters this trigger, it goes back to its pool and BoxSpawnMgr spawns a replacement.
 */
using UnityEngine;

public class BoxReleaseTrigger : MonoBehaviour {

    private void OnTriggerEnter2D(Collider2D coll)
    {
        Box box = coll.GetComponent<Box>();
        if (box)
        {
            box.ReleasePoolMgr();

            SingletonMonoBehaviour<BoxSpawnMgr>.Instance.Spawn();
        }
    }
	
}
