namespace GoogleMobileAds.Api
{
    public interface IInAppPurchaseResult
    {
        // The identifier of the purchased product.
        string ProductId { get; }

        /// <summary>
        /// Completes the purchase identified by ProductId.
        /// </summary>
        void FinishPurchase();
    }
}
