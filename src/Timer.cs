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


        // Example: 75.4 gives "1:15"; seconds are not zero-padded.
        string minutes = ((int)startTime / 60).ToString();
        string seconds = (startTime % 60).ToString("f0");

        timeText.text = minutes + ":" + seconds;
        if (startTime <= 0.0f)
        {
            Time.timeScale = 0;
            LFail.SetActive(true);

        }

    }
}
