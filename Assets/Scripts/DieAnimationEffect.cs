/*
 * Each time it is enabled, resets the sprite's alpha and picks an upward drift with a random
 * sideways part between min and max. Every frame it then moves along that drift and loses alphaSpd
 * alpha per second.
 */
using UnityEngine;

public class DieAnimationEffect : MonoBehaviour
{
    public SpriteRenderer sprite;
    Vector3 move;
    public float speed;
    public float alphaSpd;

    public float min;
    public float max;
    public float alpha;

    private void OnEnable()
    {
        Color c = sprite.color;
        c.a = alpha;
        sprite.color = c;

        move = Vector3.up;
        move.x = Random.Range(min, max);
    }

    private void Update()
    {
        transform.position += move * speed * Time.deltaTime;
        Color c = sprite.color;
        c.a -= (alphaSpd * Time.deltaTime);
        sprite.color = c;
    }
}
