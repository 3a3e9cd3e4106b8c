/*
 * Spins the object about the rot axis by speed degrees per second, every frame.
 */
using UnityEngine;

public class RotAnimation : MonoBehaviour {

    public Vector3 rot;
    public float speed;
    void Update()
    {
        transform.Rotate(rot, speed * Time.deltaTime);
    }
}
