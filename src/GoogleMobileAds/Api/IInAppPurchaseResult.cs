namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Result of a default in-app purchase.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Gets the product ID of the in-app purchase, according to your store's
        /// name for the product.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Calling this method will finish the purchase and credit the user.
        /// </summary>
        void FinishPurchase();
    }
}
