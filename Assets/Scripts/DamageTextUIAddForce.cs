/*
 * Shows a physics-driven damage number. Set styles it, drops it at a random point near its parent,
 * halves its size after 0.08 s and launches it with a random impulse, while Update fades it out.
 */
using UnityEngine;
using UnityEngine.UI;

public class DamageTextUIAddForce : MonoBehaviour
{
    public Text text;
    int size;
    public Vector2 randX;
    public Vector2 randY;
    Rigidbody2D rb;

    private float speed = 0.8f;
    // Use this for initialization
    void Awake()
    {
        // text must be assigned in the Inspector, because its font size is read here.
        size = text.fontSize;
        rb = GetComponent<Rigidbody2D>();
    }
    public void Set(string value, Color color, bool cri = false)
    {
        text.text = value;
        text.color = (cri) ? Color.red : color;
        text.fontSize = (cri) ? size * 2 : size;
        transform.localPosition = Random.insideUnitCircle;
        Invoke("SizeAni", 0.08f);
        Init();
    }
    // Update is called once per frame
    void Update()
    {
        Color color = text.color;
        color.a -= speed * Time.deltaTime;
        text.color = color;
    }
    void SizeAni()
    {
        // Integer halving: a critical 30 doubled to 60 returns to 30, while a normal 30 drops to
        // 15.
        text.fontSize /= 2;
    }
    public void Init()
    {
        float x = Util.Rand(randX.x, randX.y);
        float y = Util.Rand(randY.x, randY.y);
        // Clearing velocity first keeps a reused object from adding the impulse to leftover
        // motion.
        rb.velocity = Vector2.zero;
        AddForce(new Vector2(x, y));
    }
    void AddForce(Vector2 v)
    {
        v *= 5;
        rb.AddForce(v, ForceMode2D.Impulse);
    }
}
