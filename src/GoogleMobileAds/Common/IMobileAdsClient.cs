/*
 * Initializes ads with an app ID and sets app volume, muting and iOS background pausing.
 */
namespace GoogleMobileAds.Common
{
	public interface IMobileAdsClient
	{
		void Initialize(string appId);
		void SetApplicationVolume(float volume);
		void SetApplicationMuted(bool muted);
		void SetiOSAppPauseOnBackground(bool pause);
	}
}
