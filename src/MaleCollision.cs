/*
 * Handles pickup and drop of three passengers for one car through tagged trigger entries. In Start
 * all six passenger scripts are disabled and the drop-side passengers are hidden. Each pickup tag
 * enables one seated passenger and activates its matching drop stop. Each drop tag shows the
 * dropped passenger and starts complete, which stops time and writes the selected level's flag to
 * PlayerPrefs, where MainMenu reads it to unlock that level.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MaleCollision : MonoBehaviour
{
	public PassengerScript M1;
	public PassengerScript MD1;
	public PassengerScript M2;
	public PassengerScript MD2;
	public PassengerScript M3;
	public PassengerScript MD3;
	/// <summary>
	/// Static and shared by every instance and other scripts: any pickup sets it false, any drop
	/// sets it true.
	/// </summary>
	public static bool DropPassenger;
	public GameObject[] dropstop = new GameObject[3];
	public GameObject comp;
	// Use this for initialization
	void Start()
	{
		MD1.transform.gameObject.SetActive(false);
		MD2.transform.gameObject.SetActive(false);
		MD3.transform.gameObject.SetActive(false);
		M1.enabled = false;
		M2.enabled = false;
		M3.enabled = false;
		MD1.enabled = false;
		MD2.enabled = false;
		MD3.enabled = false;
	}

	// Update is called once per frame
	void Update()
	{

	}

	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "pickm1")
		{

			M1.enabled = true;
			DropPassenger = false;
			// The trigger is destroyed so this pickup cannot happen twice for the same stop.
			Destroy(other.gameObject);
			dropstop[0].SetActive(true);

		}

		if (other.gameObject.tag == "pickm2")
		{

			M2.enabled = true;
			DropPassenger = false;
			Destroy(other.gameObject);
			dropstop[1].SetActive(true);
		}
		if (other.gameObject.tag == "pickm3")
		{

			M3.enabled = true;
			DropPassenger = false;
			Destroy(other.gameObject);
			dropstop[2].SetActive(true);
		}
		if (other.gameObject.tag == "dropm1")
		{

			MD1.transform.gameObject.SetActive(true);
			MD1.enabled = true;
			DropPassenger = true;
			Destroy(other.gameObject);
			StartCoroutine(complete());


		}

		if (other.gameObject.tag == "dropm2")
		{
			MD2.transform.gameObject.SetActive(true);
			MD2.enabled = true;
			DropPassenger = true;
			Destroy(other.gameObject);
			StartCoroutine(complete());
		}
		if (other.gameObject.tag == "dropm3")
		{
			MD3.transform.gameObject.SetActive(true);
			MD3.enabled = true;

			DropPassenger = true;
			Destroy(other.gameObject);
			StartCoroutine(complete());
		}
	}
	/// <summary>
	/// After 1.5 seconds of scaled time it sets the time scale to 0 and shows comp. LevelSelected
	/// 5, for example, stores level5 = 1, and a value outside 1 to 12 stores nothing.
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
