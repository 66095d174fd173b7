/*
 * At start, moves the taxi object to the point's position and rotation.
 */
using UnityEngine;

public class TaxiSpawn : MonoBehaviour {


	public GameObject taxi;
	public GameObject point;
	void Start () {

		taxi.transform.position = point.transform.position;
		taxi.transform.rotation = point.transform.rotation;
	}

}
