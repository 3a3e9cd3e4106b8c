/*
 * Slides a UI element between its starting anchored position and zero. Move eases toward zero and
 * can deactivate the object when it arrives, MoveRevert eases back to the start, and OnDisable
 * snaps it back to the start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RectMoveZero : MonoBehaviour
{
    RectTransform rect;
    public float speed;
    Vector3 origin;
    public bool isDisable;
    public bool isEnableMove;
    void Awake()
    {
        rect = GetComponent<RectTransform>();
        // origin is captured once here and serves as both the revert target and the reset
        // position.
        origin = rect.anchoredPosition;
    }
    private void OnEnable()
    {
        if (isEnableMove)
        {
            StartCoroutine("Move");
        }
    }

    void OnDisable()
    {
        StopCoroutine("Move");
        rect.anchoredPosition = origin;
    }

    IEnumerator Move()
    {
        while (true)
        {
            // Lerping by speed × deltaTime covers a fixed fraction of the remaining distance each
            // frame, so the motion slows near the target; the 0.1 threshold ends an approach that
            // never lands exactly.
            rect.anchoredPosition = Vector3.Lerp(rect.anchoredPosition, Vector3.zero, speed * Time.deltaTime);
            if(Vector3.Distance(Vector3.zero,rect.anchoredPosition) <= 0.1f)
            {
                break;
            }
            yield return null;
        }

        if (isDisable)
        {
            gameObject.SetActive(false);
        }
    }

    public void StartMove()
    {
        StopAllCoroutines();
        StartCoroutine("Move");
    }

    // 돌아가기
    public void Revert()
    {
        StopAllCoroutines();
        StartCoroutine("MoveRevert");
    }

    IEnumerator MoveRevert()
    {
        while (true)
        {
            rect.anchoredPosition = Vector3.Lerp(rect.anchoredPosition, origin, speed * Time.deltaTime);

            if (Vector3.Distance(origin, rect.anchoredPosition) <= 0.1f)
            {
                break;
            }

            yield return null;
        }
    }
}
