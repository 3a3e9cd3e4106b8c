/*
 * Applies force v to this object's Rigidbody2D on each new collision.
 */
using UnityEngine;

public class PlayerBounce : MonoBehaviour
{
    private Rigidbody2D rb;
    public Vector2 v;
    
    private void Awake() {
        rb = GetComponent<Rigidbody2D>();
    }

    private void OnCollisionEnter2D(Collision2D coll) {
        // Default ForceMode2D.Force, so v acts over one physics step.
        rb.AddForce(v);
    }
}
