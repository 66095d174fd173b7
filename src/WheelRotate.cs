using UnityEngine;

public class WheelRotate : MonoBehaviour {

	public float speed;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Turns speed degrees per frame, not per second, so spin rate follows frame rate.
		transform.Rotate(speed,0,0);
	}
}
