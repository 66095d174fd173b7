/*
 * Pauses the game and shows faillev when the car hits a carcolide object, and turns on the male or
 * female voice object on entering a matching trigger.
 */
using UnityEngine;

public class fail : MonoBehaviour {

	// Use this for initialization
	public GameObject faillev,malevoice,femalevoice;
	/// <summary>
	/// Both voices start hidden, and nothing here hides them again once a trigger has turned them
	/// on.
	/// </summary>
	void Start () {
		malevoice.SetActive (false);
		femalevoice.SetActive (false);
	}
	public void OnCollisionEnter(Collision other)
	{
		if(other.gameObject.tag=="carcolide")
		{
			Time.timeScale=0;
			faillev.SetActive(true);
		}
	}

	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "malevoice")
		{
			malevoice.SetActive(true);
		}
		
		if (other.gameObject.tag == "femalevoice")
		{
			femalevoice.SetActive(true);
		}
	}
	
}
