// Stand-in for Google Mobile Ads: the types its vendored fragments name; nothing calls them.
using System;

namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
    }

    public class AdRequest
    {
    }

    public class AdSize
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}
