// Stand-in for the Google Mobile Ads plugin: only the four types that src/GoogleMobileAds/Common names,
// empty. No ad service is rebuilt here.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }

    public class AdSize { }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }
}
