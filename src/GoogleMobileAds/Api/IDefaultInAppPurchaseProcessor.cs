namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Default implementation for processing in-app purchases.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Gets the Android public license key for purchase verification.
        /// </summary>
        string AndroidPublicKey { get; }

        /// <summary>
        /// Called to check if a purchase is valid.
        /// </summary>
        /// <returns><c>true</c> if the purchase is accepted; <c>false</c>
        /// otherwise.</returns>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Called when a purchase has successfully processed. 
        /// </summary>
        /// <param name="result">The default in-app purchase.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);
    }
}
