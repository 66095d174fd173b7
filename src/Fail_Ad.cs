/*
 * When enabled, hides the banner and shows ads. The ad opened by nativeadd is destroyed when this
 * object is disabled.
 */
using UnityEngine;

public class Fail_Ad : MonoBehaviour {
       void OnEnable()
    {
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.ShowHeyzappUnityAndAdmob();
        AdsManager.Instance.nativeadd();
    }
    void OnDisable()
    {

        AdsManager.Instance.nativeadddestroy();
    }


    
}
