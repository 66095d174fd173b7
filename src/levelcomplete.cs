/*
 * Ends a level from the vehicle's collisions. A Finish hit pauses at once, shows the complete
 * panel and saves progress. A Crash or Human hit shows its own panel, then after one second pauses
 * and swaps it for the shared fail panel.
 */
using UnityEngine;
using System.Collections;
public class levelcomplete : MonoBehaviour {

    public GameObject levelcomp, levelfail, Crash, HumanDead;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void OnCollisionEnter(Collision car)
    {
       
        
        // A collision has one tag, so it matches at most one of the three branches below.
        if (car.gameObject.tag == "Finish")
        {
            // With timeScale at 0, scaled time and physics stop, freezing the scene behind the
            // panel.
            Time.timeScale = 0;
            levelcomp.SetActive(true);
            // Stores 1 under "levelN" for levels 1 to 12; any other LevelSelected value stores
            // nothing.
            if (MainMenu.LevelSelected == 1)
            {
                PlayerPrefs.SetInt("level1", 1);
            }
            if (MainMenu.LevelSelected == 2)
            {
                PlayerPrefs.SetInt("level2", 1);
            }
            if (MainMenu.LevelSelected == 3)
            {
                PlayerPrefs.SetInt("level3", 1);
            }
            if (MainMenu.LevelSelected == 4)
            {
                PlayerPrefs.SetInt("level4", 1);
            }
            if (MainMenu.LevelSelected == 5)
            {
                PlayerPrefs.SetInt("level5", 1);
            }
            if (MainMenu.LevelSelected == 6)
            {
                PlayerPrefs.SetInt("level6", 1);
            }
            if (MainMenu.LevelSelected == 7)
            {
                PlayerPrefs.SetInt("level7", 1);
            }
            if (MainMenu.LevelSelected == 8)
            {
                PlayerPrefs.SetInt("level8", 1);
            }
            if (MainMenu.LevelSelected == 9)
            {
                PlayerPrefs.SetInt("level9", 1);
            }
            if (MainMenu.LevelSelected == 10)
            {
                PlayerPrefs.SetInt("level10", 1);
            }
            if (MainMenu.LevelSelected == 11)
            {
                PlayerPrefs.SetInt("level11", 1);
            }
            if (MainMenu.LevelSelected == 12)
            {
                PlayerPrefs.SetInt("level12", 1);
            }
        }

        if (car.gameObject.tag == "Crash")
        {
            StartCoroutine(LevelFail());
            Crash.SetActive(true);
        }
        
        // This branch shows its panel before starting the delay, the reverse of the Crash branch,
        // but both steps happen in the same frame.
        if(car.gameObject.tag == "Human")
        {
            HumanDead.SetActive(true);
          StartCoroutine(DeadHumanFail());
               
        }
    }
    
    /// <summary>
    /// WaitForSeconds counts scaled time, so the one-second delay passes while the game is still
    /// running, and the Crash panel stays visible before the pause.
    /// </summary>
    IEnumerator LevelFail()
    {
        yield return new WaitForSeconds(1.0f);
        Time.timeScale = 0;
        Crash.SetActive(false);
        levelfail.SetActive(true);
    }

    /// <summary>
    /// Runs the same steps as LevelFail, but hides HumanDead instead of Crash before showing the
    /// fail panel.
    /// </summary>
    IEnumerator DeadHumanFail()
    {
        yield return new WaitForSeconds(1.0f);
        Time.timeScale = 0;
        HumanDead.SetActive(false);
        levelfail.SetActive(true);
    }
}
