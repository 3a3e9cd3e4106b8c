/*
 * Shows one pooled buff icon that counts down its duration and, when it runs out, deactivates
 * itself through the window buff manager and returns to the first window-buff pool.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuffWindowUI : MonoBehaviour
{
    Image image;
    [HideInInspector]
    public int index;
    public float value;
    float time;
    bool timer;
    float setTime;

    void Awake()
    {
        image = GetComponent<Image>();
    }

    void OnEnable()
    {
        transform.localPosition = Vector3.zero;
    }

    public float GetTime()
    {
        return setTime;
    }

    /// <summary>
    /// Replaces the remaining time rather than adding to it and leaves setTime unchanged, so
    /// GetTime still returns the duration first passed to Set.
    /// </summary>
    public void ExtendTime(float _time)
    {
        time = _time;
    }

    public void Set(int _index, float _value, Sprite _image, float _time)
    {
        index = _index;
        value = _value;
        time = _time;
        setTime = time;
        image.sprite = _image;
        timer = true;

        // A duration of exactly -1 means no countdown, so Update never expires this buff.
        if (time == -1)
        {
            timer = false;
        }
    }

    void Update()
    {
        if (timer)
        {
            time -= Time.deltaTime;
            if(time <= 0)
            {
                timer = false;
                WindowBuffMgrUI.Instance.DeActive(this);
                ObjectPool pool = ObjectPoolMgr.Instance.windowBuffList[0];
                pool.ReleaseObject(gameObject);
            }
        }
    }

    void OnDisable()
    {
        timer = false;
    }
}
