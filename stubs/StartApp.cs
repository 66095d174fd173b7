// Stand-in for the StartApp SDK's back-screen ad (StartApp.StartAppWrapper): no ad network is reached.
using UnityEngine;

namespace StartApp
{
	public static class StartAppWrapper
	{
		static bool ready;

		/// <summary>Makes one ad ready.</summary>
		public static void loadAd() => ready = true;

		/// <summary>Shows the ready ad and returns true, or returns false when none is ready.</summary>
		public static bool onBackPressed(string gameObjectName)
		{
			if (!ready) return false;
			ready = false;
			Engine.Print("back-screen ad shown");
			return true;
		}
	}
}
