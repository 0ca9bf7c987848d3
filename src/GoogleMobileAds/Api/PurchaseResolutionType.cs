using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enum specifying how custom in-app purchases were resolved.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// There was an error processing the purchase.
        /// </summary>
        Failure,

        /// <summary>
        /// The purchase was succesful.
        /// </summary>
        Success,

        /// <summary>
        /// The purchase was cancelled.
        /// </summary>
        Cancelled,

        /// <summary>
        /// The product ID doesn't match the ID for a valid in-app purchase in
        /// your app.
        /// </summary>
        InvalidProduct,
    }
}
