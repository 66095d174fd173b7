/*
 * Shows or hides two scene objects when this collider enters tagged triggers: both start hidden, a
 * pickup tag shows Drop and hides Parking, and a drop tag shows Parking.
 */
using UnityEngine;

public class EnableDisable : MonoBehaviour
{
	public GameObject Drop;
	public GameObject Parking;
	// Use this for initialization
	void Start()
	{
		Drop.SetActive(false);
		Parking.SetActive(false);

	}

	// Update is called once per frame
	void Update()
	{

	}

	public void OnTriggerEnter(Collider obj)
	{
		if (obj.gameObject.tag == "pickf")
		{
			Drop.SetActive(true);
			Parking.SetActive(false);
		}
		if (obj.gameObject.tag == "dropf")
		{

			Parking.SetActive(true);
		}
		if (obj.gameObject.tag == "pickm")
		{
			Drop.SetActive(true);
			Parking.SetActive(false);
		}
		if (obj.gameObject.tag == "dropm")
		{

			Parking.SetActive(true);
		}
	}
}
