namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Implementation for processing custom in-app purchase.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Called when an in-app purchase is received from an ad.
        /// </summary>
        /// <param name="purchase">The custom in-app purchase.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
