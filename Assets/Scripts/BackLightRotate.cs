/*
 * Spins the attached Image around the view axis at 60 degrees per second, independent of frame
 * rate.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackLightRotate : MonoBehaviour
{
    Image backLight;

    void Awake()
    {
        backLight = GetComponent<Image>();
    }

    void Update()
    {
        backLight.transform.Rotate(Vector3.back * 60f * Time.deltaTime);
    }
}
