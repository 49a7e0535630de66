/*
 * Native ad kinds; custom template is the only defined value.
 */
namespace GoogleMobileAds.Api
{
	public enum NativeAdType
	{
		CustomTemplate = 0
	}
}
