using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Event data carrying the reason an ad failed to load.
    /// </summary>
    public class AdFailedToLoadEventArgs : EventArgs
    {
        #region ####### METHODS #######
        /// <summary>
        /// Gets the message indicating the cause of the ad failed to load.
        /// </summary>
        /// <value>The message.</value>
        public string Message { get; set; }

        #endregion
    }
}
