using UnityEngine;

public class Wining : MonoBehaviour {
		
	void OnEnable()
	{
        // OnEnable runs before Start, so the SDK is initialised before the interstitial is shown.
        AppLovin.InitializeSdk();
	}
	// Use this for initialization
	void Start () {
		if (GoogleAnalytics.instance)
		{
			GoogleAnalytics.instance.LogScreen("Win");
		}
        AppLovin.ShowInterstitial();
	}
	
	// Update is called once per frame
	void Update () {
		
		// Escape returns to scene 0.
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			Application.LoadLevel (0);
		}
	}
}
