/*
 * When this object is disabled, removes the native ad and shows an interstitial and the top
 * banner.
 */
using UnityEngine;


public class Loading_Ad : MonoBehaviour {

    void OnDisable()
    {
        AdsManager.Instance.nativeadddestroy();
        AdsManager.Instance.ShowInterstitial();
        AdsManager.Instance.ShowSmartBannerAtTop();
    }
}
