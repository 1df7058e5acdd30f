using System;

namespace GoogleMobileAds.Api
{
    // Defines the event notification sent when an ad fails to load.
    public class AdFailedToLoadEventArgs : EventArgs
    {
        // The error details of why the ad failed to load.
        public string Message { get; set; }
    }
}
