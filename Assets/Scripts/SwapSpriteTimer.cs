/*
 * Alternates a SpriteRenderer between two sprites on a fixed period. Awake saves the Inspector
 * time as the period, and Update counts it down and swaps each time it runs out.
 */
using UnityEngine;

public class SwapSpriteTimer : MonoBehaviour
{
    SpriteRenderer spriteRenderer;
    Sprite sprite;
    public Sprite image1;
    public Sprite image2;
    int index;
    public float time;
    float max;
    // Use this for initialization
    void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        max = time;
    }
    void Swap()
    {
        index++;
        sprite = (index % 2 == 0) ? image1 : image2;
        spriteRenderer.sprite = sprite;
    }
    void Init()
    {
        index = 0;
        sprite = image1;
        spriteRenderer.sprite = sprite;
    }
    public void SetSprite(Sprite s1, Sprite s2)
    {
        image1 = s1;
        image2 = s2;
        // The countdown is not restarted, so the new pair first swaps when the current period
        // ends.
        Init();
    }
    // Update is called once per frame
    void Update()
    {
        time -= Time.deltaTime;
        if(time <= 0)
        {
            time = max;
            Swap();
        }
    }
}
