namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Interface for in-app purchases reported to a
    /// <see cref="ICustomInAppPurchaseProcessor"/>.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Gets the product ID of the in-app purchase, according to your store's
        /// name for the product.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Records the resolution of this purchase, according to your use of your
        /// store's billing API.
        /// </summary>
        /// <param name="resolution">The resolution of this in-app purchase.</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
