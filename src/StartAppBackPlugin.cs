using UnityEngine;
using StartApp;

/// <summary>
/// Handles the Android back key, which Unity reports as Escape: show the StartApp back-screen ad if
/// one is ready, otherwise quit.
/// </summary>
public class StartAppBackPlugin : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Load the ad on start so it can be ready by the first back press.
        StartAppWrapper.loadAd(); // load back screen
    }

  
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape)) { // back button pressed
            // A false return means no back screen was shown, so the app quits instead.
            if (!StartAppWrapper.onBackPressed(gameObject.name))// showing back screen if back is available
            {
                exit();
            }
        }
    }

    //close your app
    void exit() {
        Application.Quit();
    }
}
