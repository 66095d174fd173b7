/*
 * When enabled, hides the banner and shows ads. The ad opened by nativeadd is removed by
 * nativeadddestroy when this object is disabled.
 */
using UnityEngine;

public class Complete_Ad : MonoBehaviour
{
    void OnEnable()
    {

        AdsManager.Instance.HideBanner();
        AdsManager.Instance.Show_Admob_Heyzap_Unity();
        AdsManager.Instance.nativeadd();
    }
    void OnDisable()
    {

        AdsManager.Instance.nativeadddestroy();
    }
    
}
