/*
 * On every enable, restarts the Animator's "Take 001" state on layer 0 from time zero.
 */
using UnityEngine;

public class AniOnEnabled : MonoBehaviour {

    private Animator ani;
	// Use this for initialization
	void Awake()
    {
        ani = GetComponent<Animator>();
	}

    private void OnEnable()
    {
        ani.Play("Take 001",0,0);
    }
}
