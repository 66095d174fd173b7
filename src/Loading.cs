/*
 * Shows a native ad, then after nine seconds loads build scene 1 and requests an interstitial.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour {

	// Use this for initialization
	void Start () {

        AdsManager.Instance.nativeadd();
        StartCoroutine(loadi());
	
	}

    IEnumerator loadi() {
        // WaitForSeconds uses scaled time, so a time scale of 0 would keep this screen up.
        yield return new WaitForSeconds(9);
        SceneManager.LoadSceneAsync(1);
        AdsManager.Instance.ShowInterstitial();
    }
}
