/*
 * When enabled, hides the banner and shows an interstitial and a native ad. Disabling destroys the
 * native ad.
 */
using UnityEngine;

public class Pause_Ad : MonoBehaviour {
       void OnEnable()
    {
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.ShowInterstitial();
        AdsManager.Instance.nativeadd();
    }
    void OnDisable()
    {
        AdsManager.Instance.nativeadddestroy();
    }
}
