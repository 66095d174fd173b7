/*
 * Runs a three-passenger pickup and drop round for one car by reacting to tagged triggers. Start
 * disables every passenger script and hides the three drop-side passengers. A pickup trigger
 * enables one seated passenger and reveals its drop stop. The matching drop trigger shows the
 * dropped passenger and starts complete, which pauses the game and writes the current level's flag
 * to PlayerPrefs under the same keys MainMenu reads to unlock levels.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Femalecollision : MonoBehaviour
{
	public PassengerScript f1;
	public PassengerScript FD1;
	public PassengerScript f2;
	public PassengerScript FD2;
	public PassengerScript f3;
	public PassengerScript FD3;
	/// <summary>
	/// Static, so one value is shared across all instances and readable from other scripts: false
	/// after any pickup, true after any drop.
	/// </summary>
	public static bool DropPassenger;
	public GameObject[] dropstop = new GameObject[3];
	public GameObject comp;
	// Use this for initialization
	void Start()
	{
		FD1.transform.gameObject.SetActive(false);
		FD2.transform.gameObject.SetActive(false);
		FD3.transform.gameObject.SetActive(false);
		f1.enabled = false;
		f2.enabled = false;
		f3.enabled = false;
		FD1.enabled = false;
		FD2.enabled = false;
		FD3.enabled = false;


	}

	// Update is called once per frame
	void Update()
	{


	}

	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "pickf1")
		{

			f1.enabled = true;
			DropPassenger = false;
			// Destroying the trigger object keeps the same pickup from firing again on a later
			// entry.
			Destroy(other.gameObject);
			dropstop[0].SetActive(true);

		}
		if (other.gameObject.tag == "pickf2")
		{

			f2.enabled = true;
			DropPassenger = false;
			Destroy(other.gameObject);
			dropstop[1].SetActive(true);
		}
		if (other.gameObject.tag == "pickf3")
		{
			f3.enabled = true;
			DropPassenger = false;
			Destroy(other.gameObject);
			dropstop[2].SetActive(true);
		}
		if (other.gameObject.tag == "dropf1")
		{

			FD1.transform.gameObject.SetActive(true);
			FD1.enabled = true;
			DropPassenger = true;
			Destroy(other.gameObject);
			StartCoroutine(complete());




		}
		if (other.gameObject.tag == "dropf2")
		{


			FD2.transform.gameObject.SetActive(true);
			FD2.enabled = true;
			DropPassenger = true;
			Destroy(other.gameObject);
			StartCoroutine(complete());

		}
		if (other.gameObject.tag == "dropf3")
		{

			FD3.transform.gameObject.SetActive(true);
			FD3.enabled = true;

			DropPassenger = true;
			Destroy(other.gameObject);
			StartCoroutine(complete());

		}

	}
	/// <summary>
	/// Waits 1.5 seconds of scaled time, then freezes time with a time scale of 0 and marks the
	/// level done. For example, LevelSelected 3 writes level3 = 1, while values outside 1 to 12
	/// write nothing.
	/// </summary>
	IEnumerator complete()
	{
		yield return new WaitForSeconds(1.5f);
		Time.timeScale = 0.0f;
		comp.SetActive(true);
		if (MainMenu.LevelSelected == 1)
		{
			PlayerPrefs.SetInt("level1", 1);
		}
		else if (MainMenu.LevelSelected == 2)
		{
			PlayerPrefs.SetInt("level2", 1);
		}
		else if (MainMenu.LevelSelected == 3)
		{
			PlayerPrefs.SetInt("level3", 1);
		}
		else if (MainMenu.LevelSelected == 4)
		{
			PlayerPrefs.SetInt("level4", 1);
		}
		else if (MainMenu.LevelSelected == 5)
		{
			PlayerPrefs.SetInt("level5", 1);
		}
		else if (MainMenu.LevelSelected == 6)
		{
			PlayerPrefs.SetInt("level6", 1);
		}
		else if (MainMenu.LevelSelected == 7)
		{
			PlayerPrefs.SetInt("level7", 1);
		}
		else if (MainMenu.LevelSelected == 8)
		{
			PlayerPrefs.SetInt("level8", 1);
		}
		else if (MainMenu.LevelSelected == 9)
		{
			PlayerPrefs.SetInt("level9", 1);
		}
		else if (MainMenu.LevelSelected == 10)
		{
			PlayerPrefs.SetInt("level10", 1);
		}
		else if (MainMenu.LevelSelected == 11)
		{
			PlayerPrefs.SetInt("level11", 1);
		}
		else if (MainMenu.LevelSelected == 12)
		{
			PlayerPrefs.SetInt("level12", 1);
		}

	}

}
