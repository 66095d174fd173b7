using UnityEngine;

public class Camera_Rotate : MonoBehaviour {

    public GameObject Target;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Only the axis direction counts, so -8 just reverses the turn; at 5 degrees a second, one
        // orbit takes 72 s and stops while the game is paused.
        transform.RotateAround(Target.transform.position, Vector3.up * -8, 5 * Time.deltaTime);
	}
   
}
