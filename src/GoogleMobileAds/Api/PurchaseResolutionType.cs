namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Failure is 0, so an unset value reads as a failure, never as a success.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        ///     The purchase failed for a reason not listed here.
        /// </summary>
        Failure,

        /// <summary>
        ///     The purchase succeeded.
        /// </summary>
        Success,

        /// <summary>
        ///     The purchase dialog was canceled.
        /// </summary>
        Cancelled,

        /// <summary>
        ///     The purchase was for an invalid product.
        /// </summary>
        InvalidProduct
    }
}
