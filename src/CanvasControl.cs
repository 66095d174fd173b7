/*
 * Handles the pause-menu buttons: each one sets Time.timeScale, shows or hides the pause panel,
 * and either loads a scene by build index or shows the top banner again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CanvasControl : MonoBehaviour {
  
  public GameObject PausePanel;

  // Use this for initialization
  void Start ()
  {
      // The scene opens frozen at time scale 0. Another script must set it back to 1, as the
      // ControlSelection buttons do.
      Time.timeScale = 0;
  }
     
    public void Pause()
    {
        PausePanel.SetActive(true);
        Time.timeScale = 0;
    }

    public void Restart()
    {
        Time.timeScale = 1;
        PausePanel.SetActive(false);
        SceneManager.LoadSceneAsync(2);
        AdsManager.Instance.ShowSmartBannerAtTop();
    }

    public void Main_Menu() {
        Time.timeScale = 1;
        SceneManager.LoadSceneAsync(0);
    }

    public void Resume()
    {
        Time.timeScale = 1;
        PausePanel.SetActive(false);
        AdsManager.Instance.ShowSmartBannerAtTop();
    }

    public void Next() {
        Time.timeScale = 1;
        // Raises the shared static level number. Past 12 nothing loads, but the number stays
        // raised and time keeps running.
        MainMenu.LevelSelected += 1;
        if (MainMenu.LevelSelected >= 1 && MainMenu.LevelSelected <= 12)
        {

            SceneManager.LoadSceneAsync(2);
            AdsManager.Instance.ShowSmartBannerAtTop();
        }
    }
}
