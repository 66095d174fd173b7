using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Loading bar that fills at a fixed rate, independent of real load progress.
/// </summary>
public class Bar : MonoBehaviour {

public Image bar;
	// Use this for initialization
	void Start () {


 bar.fillAmount=0.1f;
         
	}
	
	// Update is called once per frame
	void Update () {
        // From 0.1 at 0.1 per second, the bar is full after (1 - 0.1) / 0.1 = 9 s, the same wait
        // as in Loading.
        bar.fillAmount += 0.1f * Time.deltaTime;
	}
}
