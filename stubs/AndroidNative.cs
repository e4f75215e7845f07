// Stand-in for the Android Native plugin's AdMob and Google Analytics.
using System;
using UnityEngine;

public enum GADBannerSize { BANNER }
public enum GoogleGenger { Unknown }

public static class Singletone<T> where T : new () { public static readonly T instance = new T (); }

public class GoogleMobileAdBanner
{
	public int id;
	public bool ShowOnLoad, IsLoaded = true, IsOnScreen;

	public void Show () { IsOnScreen = true; }
	public void Hide () { IsOnScreen = false; }
}

public class AndroidAdMobController
{
	Action closed;
	int banners;
	bool interstitial;

	public void Init (string bannersUnitId) { Debug.Log ("AdMob set up"); }
	public void SetInterstisialsUnitID (string id) { }
	public void SetGender (GoogleGenger gender) { }
	public void LoadInterstitialAd () { interstitial = true; }
	public void addEventListener (string eventName, Action action) { if (eventName == "on_interstitial_ad_closed") closed += action; }
	public void DestroyBanner (int id) { }

	/// <summary>
	/// Closes the interstitial at once, calling the closed listeners within this same call, where a
	/// real ad closes only when the user dismisses it.
	/// </summary>
	public void ShowInterstitialAd ()
	{
		if (interstitial)
		{
			interstitial = false;
			Debug.Log ("AdMob: interstitial shown");
			if (closed != null)
				closed ();
		}
	}

	public GoogleMobileAdBanner CreateAdBanner (TextAnchor anchor, GADBannerSize size) { return new GoogleMobileAdBanner { id = ++banners }; }
}

public class AndroidGoogleAnalytics
{
	bool tracking;

	public void StartTracking () { tracking = true; Debug.Log ("Analytics: tracking started"); }
	public void SendView (string view) { if (tracking) Debug.Log ("Analytics: view " + view); }
	public void SendTiming (string name, long value) { if (tracking) Debug.Log ("Analytics: timing " + name + " = " + value); }
}
