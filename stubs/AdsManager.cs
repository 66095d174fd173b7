// Stand-in for the ad mediation plug-in (AdsManager): each call is printed as one line; no ad network is reached.
using System.Runtime.CompilerServices;
using UnityEngine;

public class AdsManager
{
	public static AdsManager Instance = new AdsManager();

	public void ShowSmartBannerAtTop() => Show();
	public void HideBanner() => Show();
	public void ShowInterstitial() => Show();
	public void Show_Admob_Heyzap_Unity() => Show();
	public void ShowHeyzappUnityAndAdmob() => Show();
	public void nativeadd() => Show();
	public void nativeadddestroy() => Show();

	void Show([CallerMemberName] string call = null) => Engine.Print("ad: " + call);
}
