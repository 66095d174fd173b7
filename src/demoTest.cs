/*
 * Passes the call on to the shared AdsManager instance's nativeadd method.
 */
using UnityEngine;

public class demoTest : MonoBehaviour {

	public void NativeLarge()
	{
		AdsManager.Instance.nativeadd();
		
	}
}
