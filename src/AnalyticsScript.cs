using UnityEngine;

public class AnalyticsScript : MonoBehaviour 
{


	void Awake ()
	{ 
		// Awake runs first, so tracking is on before the view below.
		Singletone<AndroidGoogleAnalytics>.instance.StartTracking ();
	}

	// Use this for initialization
	void Start () 
	{
		Singletone<AndroidGoogleAnalytics>.instance.SendView ("Main Menu");
		// Whole seconds since startup, truncated, so 2.7 sends 2.
		Singletone<AndroidGoogleAnalytics>.instance.SendTiming ("App Started", (long)Time.time );
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
