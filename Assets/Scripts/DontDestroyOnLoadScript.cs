/*
 * Marks its GameObject to persist across scene loads as soon as it wakes.
 */
using UnityEngine;

public class DontDestroyOnLoadScript : MonoBehaviour {
    private void Awake()
    {
        DontDestroyOnLoad(this);
    }
}
