/*
 * Drives the main menu panels, car picker, sound toggle and level buttons. Start hides the lock
 * image of each level whose PlayerPrefs flag equals 1; those flags are written by the collision
 * scripts after a drop. Next_Car and Previous_Car step a shown-car index that Play stores as
 * Car_Selected. Each level button records its number in the static LevelSelected before the level
 * scene loads, so the collision scripts know which flag to write.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
	public GameObject Loading;
	public GameObject MainPanel;
	public GameObject LevelSelection;
	public GameObject Quitpanel;
	public GameObject SOundOn;
	public GameObject SOundOff;
	/// <summary>
	/// Static, so it outlives the scene change; set by the level buttons and read after a drop to
	/// choose which level key to store.
	/// </summary>
	public static int LevelSelected;
	public GameObject[] lockImages;
	public GameObject[] Cars, Next_Previous_Car;
	/// <summary>
	/// Index of the car currently shown, kept between 0 and 2 by hiding the arrow buttons at each
	/// end.
	/// </summary>
	int CarIndex;
	void Start()
	{
		Next_Previous_Car[0].SetActive(false);
		Next_Previous_Car[1].SetActive(true);
		Cars[0].SetActive(true);
		CarIndex = 0;

		// Key levelN maps to lockImages[N-1]; a missing key reads as 0 and leaves the lock shown.
		if (PlayerPrefs.GetInt("level1") == 1)
		{
			lockImages[0].SetActive(false);
		}
		if (PlayerPrefs.GetInt("level2") == 1)
		{
			lockImages[1].SetActive(false);
		}
		if (PlayerPrefs.GetInt("level3") == 1)
		{
			lockImages[2].SetActive(false);
		}
		if (PlayerPrefs.GetInt("level4") == 1)
		{
			lockImages[3].SetActive(false);
		}
		if (PlayerPrefs.GetInt("level5") == 1)
		{
			lockImages[4].SetActive(false);
		}
		if (PlayerPrefs.GetInt("level6") == 1)
		{
			lockImages[5].SetActive(false);
		}
		if (PlayerPrefs.GetInt("level7") == 1)
		{
			lockImages[6].SetActive(false);
		}
		if (PlayerPrefs.GetInt("level8") == 1)
		{
			lockImages[7].SetActive(false);
		}
		if (PlayerPrefs.GetInt("level9") == 1)
		{
			lockImages[8].SetActive(false);
		}
		if (PlayerPrefs.GetInt("level10") == 1)
		{
			lockImages[9].SetActive(false);
		}
		if (PlayerPrefs.GetInt("level11") == 1)
		{
			lockImages[10].SetActive(false);
		}
		if (PlayerPrefs.GetInt("level12") == 1)
		{
			lockImages[11].SetActive(false);
		}
	}

	/// <summary>
	/// Expects CarIndex below 2, since at 2 the Next arrow is hidden and the UI cannot step
	/// further. From 1 it hides Cars[1], moves to 2, hides Next, shows Previous and shows Cars[2].
	/// </summary>
	public void Next_Car()
	{
		Cars[CarIndex].SetActive(false);
		CarIndex++;
		if (CarIndex == 2)
		{
			Next_Previous_Car[1].SetActive(false);
		}
		if (CarIndex >= 1)
		{
			Next_Previous_Car[0].SetActive(true);
		}
		Cars[CarIndex].SetActive(true);
	}

	public void Previous_Car()
	{
		Cars[CarIndex].SetActive(false);
		CarIndex--;
		if (CarIndex == 0)
		{
			Next_Previous_Car[0].SetActive(false);
		}
		// After stepping back the index is at most 1, so this always shows Next again.
		if (CarIndex <= 2)
		{
			Next_Previous_Car[1].SetActive(true);

		}
		Cars[CarIndex].SetActive(true);
	}

	public void Play()
	{
		// Persists the shown car's index under Car_Selected before moving on to level choice.
		PlayerPrefs.SetInt("Car_Selected", CarIndex);
		GetComponent<AudioSource>().Play();
		MainPanel.SetActive(false);
		LevelSelection.SetActive(true);

	}
	public void Quit()
	{
		GetComponent<AudioSource>().Play();
		MainPanel.SetActive(false);
		Quitpanel.SetActive(true);
	}
	public void Back()
	{
		GetComponent<AudioSource>().Play();
		LevelSelection.SetActive(false);
		MainPanel.SetActive(true);
	}
	public void SoundOn()
	{
		GetComponent<AudioSource>().Play();
		// SoundOn pauses all audio through AudioListener and swaps to the SOundOff icon; SoundOff
		// below undoes both.
		AudioListener.pause = true;
		SOundOn.SetActive(false);
		SOundOff.SetActive(true);
	}
	public void SoundOff()
	{
		GetComponent<AudioSource>().Play();
		AudioListener.pause = false;
		SOundOff.SetActive(false);
		SOundOn.SetActive(true);
	}

	public void More()
	{
		GetComponent<AudioSource>().Play();
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
	}
	public void RateUs()
	{
		GetComponent<AudioSource>().Play();
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.taxigame&hl=en");
	}
	public void Yes()
	{
		GetComponent<AudioSource>().Play();
		Application.Quit();
	}
	public void No()
	{
		GetComponent<AudioSource>().Play();
		Quitpanel.SetActive(false);
		MainPanel.SetActive(true);
	}

	public void LevelOne()
	{
		GetComponent<AudioSource>().Play();
		// Only level one resets the count key to 0 before loading.
		PlayerPrefs.SetInt("count", 0);
		LevelSelection.SetActive(false);
		Loading.SetActive(true);
		// Every level button loads build index 2 and differs only in the LevelSelected value,
		// which is set in this same frame, before the asynchronous load can finish.
		SceneManager.LoadSceneAsync(2);
		LevelSelected = 1;
	}
	public void LevelTwo()
	{
		GetComponent<AudioSource>().Play();
		LevelSelection.SetActive(false);
		Loading.SetActive(true);
		SceneManager.LoadSceneAsync(2);
		LevelSelected = 2;
	}
	public void LevelThree()
	{
		GetComponent<AudioSource>().Play();
		LevelSelection.SetActive(false);
		Loading.SetActive(true);
		SceneManager.LoadSceneAsync(2);
		LevelSelected = 3;
	}
	public void LevelFour()
	{
		GetComponent<AudioSource>().Play();
		LevelSelection.SetActive(false);
		Loading.SetActive(true);
		SceneManager.LoadSceneAsync(2);
		LevelSelected = 4;
	}
	public void LevelFive()
	{
		GetComponent<AudioSource>().Play();
		LevelSelection.SetActive(false);
		Loading.SetActive(true);
		SceneManager.LoadSceneAsync(2);
		LevelSelected = 5;
	}
	public void LevelSix()
	{
		GetComponent<AudioSource>().Play();
		LevelSelection.SetActive(false);
		Loading.SetActive(true);
		SceneManager.LoadSceneAsync(2);
		LevelSelected = 6;
	}
	public void LevelSeven()
	{
		GetComponent<AudioSource>().Play();
		LevelSelection.SetActive(false);
		Loading.SetActive(true);
		SceneManager.LoadSceneAsync(2);
		LevelSelected = 7;
	}
	public void LevelEight()
	{
		GetComponent<AudioSource>().Play();
		LevelSelection.SetActive(false);
		Loading.SetActive(true);
		SceneManager.LoadSceneAsync(2);
		LevelSelected = 8;
	}
	public void LevelNine()
	{
		GetComponent<AudioSource>().Play();
		LevelSelection.SetActive(false);
		Loading.SetActive(true);
		SceneManager.LoadSceneAsync(2);
		LevelSelected = 9;
	}
	public void LevelTen()
	{
		GetComponent<AudioSource>().Play();
		LevelSelection.SetActive(false);
		Loading.SetActive(true);
		SceneManager.LoadSceneAsync(2);
		LevelSelected = 10;
	}
	public void LevelEleven()
	{
		GetComponent<AudioSource>().Play();
		LevelSelection.SetActive(false);
		Loading.SetActive(true);
		SceneManager.LoadSceneAsync(2);
		LevelSelected = 11;
	}
	public void LevelTwelve()
	{
		GetComponent<AudioSource>().Play();
		LevelSelection.SetActive(false);
		Loading.SetActive(true);
		SceneManager.LoadSceneAsync(2);
		LevelSelected = 12;
	}
}
