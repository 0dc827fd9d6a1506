// Stand-in for the Google Mobile Ads plug-in's types that src/GoogleMobileAds names. The ad service
// is not rebuilt, and nothing in the game calls it.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }

    public class AdSize { }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }
}
