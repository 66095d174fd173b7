/*
 * Each button chooses a steering mode in the shared RCC_Settings, unfreezes time, shows the map
 * and closes the settings panel.
 */
using UnityEngine;

public class ControlSelection : MonoBehaviour {

    public GameObject settingpanel;
    public GameObject Map;
	
	
    public void steeringcontrol()
    {
        // Undoes a time scale of 0, such as the one CanvasControl.Start sets.
        Time.timeScale = 1;
        Map.SetActive(true);
        RCC_Settings.instance.useAccelerometerForSteering = false;
        RCC_Settings.instance.useSteeringWheelForSteering = true;
        settingpanel.SetActive(false);
    }

    /// <summary>
    /// This mode sets both flags to false. None of the three methods sets both flags to true.
    /// </summary>
    public void Buttoncontrol()
    {

            Time.timeScale = 1;
            Map.SetActive(true);
            RCC_Settings.instance.useAccelerometerForSteering = false;
            RCC_Settings.instance.useSteeringWheelForSteering = false;
            settingpanel.SetActive(false);
    }

    public void Tiltcontrol()
    {

            Time.timeScale = 1;
            Map.SetActive(true);
            RCC_Settings.instance.useAccelerometerForSteering = true;
            RCC_Settings.instance.useSteeringWheelForSteering = false;
            settingpanel.SetActive(false);


    }
}
