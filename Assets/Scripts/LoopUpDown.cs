/*
 * Bobs the object up and down. curr counts down the distance left in the current direction, and
 * when it reaches zero it refills to max and the direction flips, so each leg travels about max
 * units.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LoopUpDown : MonoBehaviour
{
    float curr;
    public float max;
    public float speed;
    public float delay;
    public bool isAwake;
    public bool isEnable;
    int multi = 1;

    void Awake()
    {
        curr = max;

        if (isAwake)
        {
            // Started by name so that OnDisable can stop it with StopCoroutine("UpDown").
            StartCoroutine("UpDown");
        }
    }

    private void OnEnable()
    {
        if (isEnable)
        {
            StartCoroutine("UpDown");
        }
    }

    public void Init()
    {
        StartCoroutine("UpDown");
    }

    private void OnDisable()
    {
        StopCoroutine("UpDown");
    }

    IEnumerator UpDown()
    {
        while (true)
        {
            curr -= (speed * Time.deltaTime);

            if (curr <= 0)
            {
                curr = max;
                multi *= -1;
            }

            transform.localPosition += Vector3.up * multi * speed * Time.deltaTime;
            yield return null;
        }
    }
}
