using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour {

    public Text timeText;
    public GameObject LFail;
    public float startTime;
    public static bool stop;


    // Update is called once per frame
    void Update()
    {
        // Counts down in scaled time, so it halts once timeScale is 0.
        startTime -= Time.deltaTime;


        // Example: 65.4 gives "1:05" and 59.6 gives "0:59": whole seconds, in two digits.
        string minutes = ((int)startTime / 60).ToString();
        string seconds = ((int)startTime % 60).ToString("00");

        timeText.text = minutes + ":" + seconds;
        if (startTime <= 0.0f)
        {
            Time.timeScale = 0;
            LFail.SetActive(true);

        }

    }
}
