// Stand-ins for the plug-ins the game's scripts call. MoPubAds: ad service stand-in, it shows no ad
// and prints which was asked for. AGameUtils: analytics stand-in. bl_MiniMap / bl_MMCompass:
// minimap stand-ins, fields only. FPSPlayer, InputControl, WeaponBehavior: stand-ins for the
// first-person controller package.
using System;
using UnityEngine;

public enum MoPubAdPosition { TopLeft }

public static class MoPubAds
{
	public static string _bannerAdUnitId = "banner";
	public static string _interstitialOnStartId = "interstitialOnStart";
	public static string _interstitialOnExit = "interstitialOnExit";
	public static string _interstitialOnSelectionId = "interstitialOnSelection";
	public static string _interstitialOnPause = "interstitialOnPause";
	public static string _interstitialOnGpEndId = "interstitialOnGameEnd";

	public static void loadAd (string adUnitId) { Debug.Log ("ad: load " + adUnitId); }
	public static void showAd (string adUnitId) { Console.WriteLine ("ad: show " + adUnitId); }
	public static void initBanner (string adUnitId, MoPubAdPosition position) { Debug.Log ("ad: banner " + adUnitId + " at " + position); }
	public static void showBanner () { Console.WriteLine ("ad: show banner"); }
	public static void hideBanner () { Console.WriteLine ("ad: hide banner"); }
}

public static class AGameUtils
{
	public static void initAnalytics () { Debug.Log ("analytics: stand-in, nothing sent"); }
}

public class bl_MiniMap : MonoBehaviour
{
	public GameObject m_Target;
}

public class bl_MMCompass : MonoBehaviour
{
	public Transform Target;
}

public class InputControl : MonoBehaviour
{
	public bool fireHold, zoomHold, sprintHold, forwardHold, backHold, selectNextPress;
}

public class FPSPlayer : MonoBehaviour
{
	public float hitPoints = 100;
	public bool zoomed;

	void Update ()
	{
		zoomed = GetComponent<InputControl> ().zoomHold;
	}

	public void ApplyDamage (float damage)
	{
		hitPoints -= damage;
	}
}

public class WeaponBehavior : MonoBehaviour
{
	public float zoomFOV = 55, maxZoomVal = 10;
}
