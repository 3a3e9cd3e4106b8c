/*
 * Flies a reward icon from a start point toward the gold or ruby UI target and hides it on
 * arrival; Init uses the image that Awake caches.
 */
using UnityEngine;

public class EffectRewardCollectAni : MonoBehaviour
{
    public float speed;

    Vector3 dest;

    UnityEngine.UI.Image image;

    void Awake()
    {
        image = GetComponent<UnityEngine.UI.Image>();
    }
    public void Init(Vector3 position, RewardType type)
    {
        transform.position = position;

        // Any other reward type keeps the previous dest.
        switch (type)
        {
            case RewardType.GOLD:
                dest = SingletonMonoBehaviour<UImgr>.Instance.goldDest.position;
                break;
            case RewardType.RUBY:
                dest = SingletonMonoBehaviour<UImgr>.Instance.rubyDest.position;
                break;
        }

        image.sprite = Util.GetRewardImage(type);
    }

    void Update()
    {
        // Each frame covers speed × deltaTime of the remaining gap, so motion slows near the end.
        // For example, speed 5 at 60 fps closes about 8% per frame.
        transform.position = Vector3.Lerp(transform.position, dest, speed * Time.deltaTime);

        float d = Vector3.Distance(transform.position, dest);
        if (d <= 0.1f)
        {
            gameObject.SetActive(false);
        }
    }

}
