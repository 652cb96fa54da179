/*
 * Ad formats a native ad loader can request; only custom templates exist here.
 */
namespace GoogleMobileAds.Api
{
    // Represents the different types of Ads that user can create
    public enum NativeAdType
    {
        CustomTemplate
    }
}
