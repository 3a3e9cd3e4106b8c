/*
 * Each time the object is enabled, a zero-length DOTween tween snaps its scale to zero. It then
 * grows to full size over 0.25 seconds with a cubic ease-out.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class PopupScaleUI : MonoBehaviour
{
    private void Reset()
    {
        transform.DOScale(Vector3.zero , 0f);
    }

    private System.Collections.IEnumerator Show()
    {
        transform.DOScale(Vector3.one, 0.25f).SetEase(Ease.OutCubic);
        yield return new WaitForSeconds(0.25f);
    }

    private void OnEnable()
    {
        Reset();
        StartCoroutine(Show());
    }
}
