/*
 * Drives an AdMob banner and interstitial from the game state. Start configures the controller,
 * registers a close handler, caches an interstitial and creates a hidden bottom-center banner.
 * Each frame, Gameover or Pause shows the banner and schedules the interstitial a second later,
 * while Play hides the banner. Every close loads a new interstitial, and OnDestroy removes the
 * banner.
 */
using UnityEngine;

public class AdMobScript : MonoBehaviour 
{
	private const string MY_BANNERS_AD_UNIT_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
	private const string MY_INTERSTISIALS_AD_UNIT_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
	/// <summary>
	/// Set in Start by GenerateAd and cleared by DestroyAd.
	/// </summary>
	private GoogleMobileAdBanner bannerAd;

	// Use this for initialization
	void Start () 
	{
		Singletone<AndroidAdMobController>.instance.Init (MY_BANNERS_AD_UNIT_ID);
		Singletone<AndroidAdMobController>.instance.SetInterstisialsUnitID (MY_INTERSTISIALS_AD_UNIT_ID);
		Singletone <AndroidAdMobController>.instance.SetGender (GoogleGenger.Unknown);

		Singletone<AndroidAdMobController> .instance.addEventListener ("on_interstitial_ad_closed", OnInterstisialsClosed);

		//Cache Interstisial (SHOW LATER)
		Singletone <AndroidAdMobController>.instance.LoadInterstitialAd ();
		GenerateAd ();
	}
	private void OnInterstisialsClosed()
	{
		Debug.Log ("Interstisial ad closed by user");
		// Loads the next interstitial right away so a later ShowInterstitialAd has a cached ad.
		Singletone <AndroidAdMobController>.instance.LoadInterstitialAd ();
	}

	private void GenerateAd()
	{
		bannerAd = Singletone<AndroidAdMobController>.instance.CreateAdBanner (TextAnchor.LowerCenter, GADBannerSize.BANNER); 
		bannerAd.ShowOnLoad = false; // don't show ad on load
		Debug.Log ("Ad generated");
	}

	private void ShowAd()
	{
		// Update calls this every frame while paused or over, so the IsOnScreen check makes the
		// show and the interstitial scheduling happen once per change from hidden to shown.
		if(bannerAd.IsLoaded && bannerAd.IsOnScreen == false)
		{
			bannerAd.Show();
			// Invoke finds the method by its name string, so renaming ShowInterstitialAd breaks
			// this call.
			Invoke ("ShowInterstitialAd", 1f);
			Debug.Log ("Ad showed");
		}
	}

	//user for invoke :D
	public static void ShowInterstitialAd()
	{
		Singletone<AndroidAdMobController>.instance.ShowInterstitialAd ();
	}	


	private void HideAd()
	{
		if(bannerAd.IsOnScreen == true)
		{
			bannerAd.Hide();
			Debug.Log ("Ad hidden");
		}
	}

	private void DestroyAd()
	{
		if(bannerAd != null)
		{
			bannerAd.Hide();
			Singletone<AndroidAdMobController>.instance.DestroyBanner(bannerAd.id);
			// Clearing the field makes a second call do nothing.
			bannerAd = null;
			Debug.Log ("Ad destroyed");
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		//show ad on gameover and Pause
		if (GameManager.gameState == GameManager.State.Gameover || GameManager.gameState == GameManager.State.Pause) {
			ShowAd ();
		}
		//hide ad when play
		if (GameManager.gameState == GameManager.State.Play){
			HideAd ();
		}
	}

	void OnDestroy ()
	{
		Debug.Log ("AdMob Scirpt Destroyed");
		DestroyAd ();
	}


}
