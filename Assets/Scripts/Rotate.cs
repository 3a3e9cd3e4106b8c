using UnityEngine;

public class Rotate : MonoBehaviour {
	
	private Vector3 angle;
	
	// Use this for initialization
	void Start () 
	{
		// Cached once, so any rotation set elsewhere after Start is overwritten every frame.
		angle = transform.eulerAngles;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Spins 100 degrees per second about y: one full turn every 3.6 seconds.
		angle.y += Time.deltaTime * 100.0f;
		transform.eulerAngles = angle;
	}
}
