/*
 * Pushes this object's own Rigidbody2D by force v each time a collider with a Player component
 * enters its trigger.
 */
using UnityEngine;

public class CollisionBounceTrigger : MonoBehaviour
{
	private Rigidbody2D rb;

	public Vector2 v;

	public CollisionBounceTrigger()
	{
	}

	private void Awake()
	{
		this.rb = base.GetComponent<Rigidbody2D>();
	}

	private void OnTriggerEnter2D(Collider2D coll)
	{
		if (coll.GetComponent<Player>())
		{
			this.rb.AddForce(this.v);
		}
	}
}
