/*
 * Turns a circle collider into a short-lived attack hitbox. Active(true) enables it for 0.05
 * seconds, and any living BaseCharacter of a different charType that enters it is passed to
 * owner.OnHit with a hit point.
 */
using UnityEngine;
public class AttColliderMgr : MonoBehaviour 
{
    private CircleCollider2D cir;
    [HideInInspector]public BaseCharacter owner;
    private bool isColled;
    private float radius;
    private void Awake()
    {
        cir = GetComponent<CircleCollider2D>();
        cir.enabled = false;
        cir.isTrigger = true;
    }
    public void Init(float attrange)
    {
        // Reach is the collider's radius at this moment plus attrange, e.g. 0.5 + 1 = 1.5, so call
        // Init after Awake and before Set if the base radius is meant.
        radius = cir.radius;
        radius += attrange;
    }
    public void Set(Vector3 center, float r)
    {
        cir.offset = center;
        cir.radius = r;
    }
    public void Active(bool active)
    {
        cir.enabled = active;
        if (active)
        {
            isColled = false;
            // Disable is invoked by name, so renaming that method silently breaks the timeout.
            Invoke("Disable", 0.05f);
        }
    }
    private void OnTriggerEnter2D(Collider2D coll)
    {
        BaseCharacter hitted = coll.GetComponent<BaseCharacter>();
        if (hitted)
        {
            // owner must be assigned before the collider is enabled, since both trigger handlers
            // read it without a null check.
            if (owner.charType == hitted.charType)
            {
                return;
            }
            if (hitted.isDie)
            {
                return;
            }
            // Hit point is the owner's position shifted left by the reach: owner at x 4 with reach
            // 1.5 gives x 2.5.
            Vector3 v = owner.position;
            v.x -= radius;
            owner.OnHit(hitted, v);
        }
    }
    private void OnTriggerEnter(Collider coll)
    {
        BaseCharacter hitted = coll.GetComponent<BaseCharacter>();
        if (hitted)
        {
            if (owner.charType == hitted.charType)
            {
                return;
            }
            if (hitted.isDie)
            {
                return;
            }
            owner.OnHit(hitted, coll.transform.position);
        }
    }
    private void Disable()
    {
        cir.enabled = false;
        isColled = false;
    }
}
