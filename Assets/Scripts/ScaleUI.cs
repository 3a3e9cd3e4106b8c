/*
 * On each enable, resets localScale to initScale and then moves each axis toward maxScale at speed
 * per second, clamping so no axis passes its target. Once all three axes match maxScale the loop
 * ends, and if disable is set the object is deactivated time seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScaleUI : MonoBehaviour
{
    public Vector3 speed;
    public Vector3 maxScale;
    public Vector3 initScale;
    public bool disable;
    public float time = 1f;
    void OnEnable()
    {
        transform.localScale = initScale;
        StartCoroutine(Scale());
    }

    void Disable()
    {
        gameObject.SetActive(false);
    }

    IEnumerator Scale()
    {
        while (true)
        {
            Vector3 temp = transform.localScale;

            // 입력 x값이 증가
            temp.x += (speed.x * Time.deltaTime);         
            // The sign of each speed axis decides which side is clamped: a positive speed caps the
            // axis at maxScale, while zero or a negative speed floors it there. With speed.x at 0
            // and initScale.x below maxScale.x, the floor snaps x straight to maxScale.x.
            if (speed.x > 0f)
            {
                // x값이 증가되는데 만약 temp.x가 max보다 커졌으면 temp.x를 max로 초기화해준다
                if (temp.x > maxScale.x)
                {
                    temp.x = maxScale.x;
                }       
            }
            else
            {
                // x값이 감소
                if (temp.x < maxScale.x)
                {
                    temp.x = maxScale.x;
                }
            }

            // y 도 마찬가지
            temp.y += (speed.y * Time.deltaTime);
            if (speed.y > 0f)
            {
                if (temp.y > maxScale.y)
                {
                    temp.y = maxScale.y;
                }               
            }
            else
            {
                if (temp.y < maxScale.y)
                {
                    temp.y = maxScale.y;
                }
            }

            temp.z += (speed.z * Time.deltaTime);
            if(speed.z > 0f)
            {
                if (temp.z> maxScale.z)
                {
                    temp.z = maxScale.z;
                }
            }
            else
            {
                if (temp.z < maxScale.z)
                {
                    temp.z = maxScale.z;
                }
            }


            transform.localScale = temp;
            // Vector3 equality is approximate, and the clamps assign maxScale exactly, so the loop
            // ends once every axis has been clamped.
            if (transform.localScale == maxScale)
            {
                break;
            }
            yield return null;
        }

        // maxScale이 되면 disable 해줌
        if (disable)
        {
            Invoke("Disable", time);
        }
    }


}
