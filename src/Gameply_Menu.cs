/*
 * Sets up the gameplay scene once at start. It switches on the car chosen by the saved
 * "Car_Selected" index and shows only the level object that matches the static
 * MainMenu.LevelSelected, hiding the other eleven. Other code sets the level number before scene 2
 * loads; for example, CanvasControl.Next adds one to it. Both choices are made only in Start, so
 * changing either value later has no effect until the scene reloads. Cars are only switched on
 * here, never off, so any car already active in the scene stays active beside the chosen one.
 */
using UnityEngine;

public class Gameply_Menu : MonoBehaviour
{
    /// <summary>
    /// There is one root object per level, 1 to 12. Every field must be assigned in the Inspector,
    /// because each branch below touches all twelve.
    /// </summary>
    public GameObject Lev_1;
    public GameObject Lev_2;
    public GameObject Lev_3;
    public GameObject Lev_4;
    public GameObject Lev_5;
    public GameObject Lev_6;
    public GameObject Lev_7;
    public GameObject Lev_8;
    public GameObject Lev_9;
    public GameObject Lev_10;
    public GameObject Lev_11;
    public GameObject Lev_12;
    /// <summary>
    /// This array is indexed by the saved car number. Start only reads entries 0 to 2, so whichever
    /// index is saved must exist in the array.
    /// </summary>
    public GameObject[] Player;
    // Use this for initialization
    void Start()
    {

        // GetInt returns 0 when the key has never been saved, so a fresh install gets Player[0]. A
        // saved value outside 0 to 2 switches on no car.
        if (PlayerPrefs.GetInt("Car_Selected") == 0)
        {
            Player[0].SetActive(true);
        }
        // These are separate ifs rather than else-ifs, but one value can pass at most one test, so
        // at most one car is switched on.
        if (PlayerPrefs.GetInt("Car_Selected") == 1)
        {
            Player[1].SetActive(true);
        }
        if (PlayerPrefs.GetInt("Car_Selected") == 2)
        {
            Player[2].SetActive(true);
        }

        // A LevelSelected outside 1 to 12 matches no branch. For example, 13 is left behind when
        // Next is pressed on level 12 and Restart is pressed afterwards. In that case every level
        // object keeps the active state it was saved with in the scene.
        if (MainMenu.LevelSelected == 1)
        {
            // Level 1 enables only Lev_1. The explicit false calls matter because level objects
            // may be saved as active in the scene.
            Lev_1.SetActive(true);
            Lev_2.SetActive(false);
            Lev_3.SetActive(false);
            Lev_4.SetActive(false);
            Lev_5.SetActive(false);
            Lev_6.SetActive(false);
            Lev_7.SetActive(false);
            Lev_8.SetActive(false);
            Lev_9.SetActive(false);
            Lev_10.SetActive(false);
            Lev_11.SetActive(false);
            Lev_12.SetActive(false);
        }
        else if (MainMenu.LevelSelected == 2)
        {
            // Level 2 is reached, for example, by pressing Next after level 1, which raises
            // LevelSelected from 1 to 2 before scene 2 reloads.
            Lev_1.SetActive(false);
            Lev_2.SetActive(true);
            Lev_3.SetActive(false);
            Lev_4.SetActive(false);
            Lev_5.SetActive(false);
            Lev_6.SetActive(false);
            Lev_7.SetActive(false);
            Lev_8.SetActive(false);
            Lev_9.SetActive(false);
            Lev_10.SetActive(false);
            Lev_11.SetActive(false);
            Lev_12.SetActive(false);
        }
        else if (MainMenu.LevelSelected == 3)
        {
            Lev_1.SetActive(false);
            Lev_2.SetActive(false);
            Lev_3.SetActive(true);
            Lev_4.SetActive(false);
            Lev_5.SetActive(false);
            Lev_6.SetActive(false);
            Lev_7.SetActive(false);
            Lev_8.SetActive(false);
            Lev_9.SetActive(false);
            Lev_10.SetActive(false);
            Lev_11.SetActive(false);
            Lev_12.SetActive(false);
        }
        else if (MainMenu.LevelSelected == 4)
        {
            Lev_1.SetActive(false);
            Lev_2.SetActive(false);
            Lev_3.SetActive(false);
            Lev_4.SetActive(true);
            Lev_5.SetActive(false);
            Lev_6.SetActive(false);
            Lev_7.SetActive(false);
            Lev_8.SetActive(false);
            Lev_9.SetActive(false);
            Lev_10.SetActive(false);
            Lev_11.SetActive(false);
            Lev_12.SetActive(false);
        }
        else if (MainMenu.LevelSelected == 5)
        {
            Lev_1.SetActive(false);
            Lev_2.SetActive(false);
            Lev_3.SetActive(false);
            Lev_4.SetActive(false);
            Lev_5.SetActive(true);
            Lev_6.SetActive(false);
            Lev_7.SetActive(false);
            Lev_8.SetActive(false);
            Lev_9.SetActive(false);
            Lev_10.SetActive(false);
            Lev_11.SetActive(false);
            Lev_12.SetActive(false);
        }
        else if (MainMenu.LevelSelected == 6)
        {
            Lev_1.SetActive(false);
            Lev_2.SetActive(false);
            Lev_3.SetActive(false);
            Lev_4.SetActive(false);
            Lev_5.SetActive(false);
            Lev_6.SetActive(true);
            Lev_7.SetActive(false);
            Lev_8.SetActive(false);
            Lev_9.SetActive(false);
            Lev_10.SetActive(false);
            Lev_11.SetActive(false);
            Lev_12.SetActive(false);
        }
        else if (MainMenu.LevelSelected == 7)
        {
            // The branches differ only in which single field gets true. Adding a thirteenth level
            // needs a new field, a new branch, a false call for it in every existing branch, and a
            // higher upper bound in CanvasControl.Next.
            Lev_1.SetActive(false);
            Lev_2.SetActive(false);
            Lev_3.SetActive(false);
            Lev_4.SetActive(false);
            Lev_5.SetActive(false);
            Lev_6.SetActive(false);
            Lev_7.SetActive(true);
            Lev_8.SetActive(false);
            Lev_9.SetActive(false);
            Lev_10.SetActive(false);
            Lev_11.SetActive(false);
            Lev_12.SetActive(false);
        }
        else if (MainMenu.LevelSelected == 8)
        {
            Lev_1.SetActive(false);
            Lev_2.SetActive(false);
            Lev_3.SetActive(false);
            Lev_4.SetActive(false);
            Lev_5.SetActive(false);
            Lev_6.SetActive(false);
            Lev_7.SetActive(false);
            Lev_8.SetActive(true);
            Lev_9.SetActive(false);
            Lev_10.SetActive(false);
            Lev_11.SetActive(false);
            Lev_12.SetActive(false);
        }
        else if (MainMenu.LevelSelected == 9)
        {
            Lev_1.SetActive(false);
            Lev_2.SetActive(false);
            Lev_3.SetActive(false);
            Lev_4.SetActive(false);
            Lev_5.SetActive(false);
            Lev_6.SetActive(false);
            Lev_7.SetActive(false);
            Lev_8.SetActive(false);
            Lev_9.SetActive(true);
            Lev_10.SetActive(false);
            Lev_11.SetActive(false);
            Lev_12.SetActive(false);
        }
        else if (MainMenu.LevelSelected == 10)
        {
            Lev_1.SetActive(false);
            Lev_2.SetActive(false);
            Lev_3.SetActive(false);
            Lev_4.SetActive(false);
            Lev_5.SetActive(false);
            Lev_6.SetActive(false);
            Lev_7.SetActive(false);
            Lev_8.SetActive(false);
            Lev_9.SetActive(false);
            Lev_10.SetActive(true);
            Lev_11.SetActive(false);
            Lev_12.SetActive(false);
        }
        else if (MainMenu.LevelSelected == 11)
        {
            Lev_1.SetActive(false);
            Lev_2.SetActive(false);
            Lev_3.SetActive(false);
            Lev_4.SetActive(false);
            Lev_5.SetActive(false);
            Lev_6.SetActive(false);
            Lev_7.SetActive(false);
            Lev_8.SetActive(false);
            Lev_9.SetActive(false);
            Lev_10.SetActive(false);
            Lev_11.SetActive(true);
            Lev_12.SetActive(false);
        }
        else if (MainMenu.LevelSelected == 12)
        {
            // Level 12 is the last one that Next will load, since Next only loads while
            // LevelSelected is 12 or less.
            Lev_1.SetActive(false);
            Lev_2.SetActive(false);
            Lev_3.SetActive(false);
            Lev_4.SetActive(false);
            Lev_5.SetActive(false);
            Lev_6.SetActive(false);
            Lev_7.SetActive(false);
            Lev_8.SetActive(false);
            Lev_9.SetActive(false);
            Lev_10.SetActive(false);
            Lev_11.SetActive(false);
            // After any matching branch, exactly one of the twelve level objects is active.
            Lev_12.SetActive(true);
        }
    }
}
