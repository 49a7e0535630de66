using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Sits on the object tagged "Reklama"; keeps one full-screen ad loaded and shows it on request.
/// </summary>
public class Reklama : MonoBehaviour {

	public string idReklamy;
	InterstitialAd fullScreen;

	void Start () {
		ZaladujFullScreen();
	}

	void ZaladujFullScreen()
	{
		fullScreen = new InterstitialAd(idReklamy);
		fullScreen.LoadAd(new AdRequest.Builder().Build());
	}

	/// <summary>
	/// Shows the loaded ad, if any, and loads the next one.
	/// </summary>
	public void NastepnyFullScreen()
	{
		if (fullScreen.IsLoaded())
		{
			fullScreen.Show();
		}
		ZaladujFullScreen();
	}
}
