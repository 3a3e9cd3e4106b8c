/*
 * When a Boss enters, this calls its GameReady and deactivates the trigger, so it fires once.
 */
using UnityEngine;

public class GameReadyTrigger : MonoBehaviour {

    private void OnTriggerEnter2D(Collider2D coll)
    {
        Boss p = coll.GetComponent<Boss>();
        if (p)
        {
            p.GameReady();
            gameObject.SetActive(false);
        }
    }

}
