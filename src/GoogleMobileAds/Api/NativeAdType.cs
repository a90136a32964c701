/*
 * Kinds of native ads; custom template is the only listed kind.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate,
    }
}
