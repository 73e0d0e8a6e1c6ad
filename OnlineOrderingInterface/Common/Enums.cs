namespace OnlineOrderingInterface.Common
{
    /// <summary>
    /// Classifies the type of order clients are placing.
    /// </summary>
    public enum OrderType
    {
        /// <summary>
        /// Delivery orders, which are taken by customers that want their food delivered to their preferred delivery address.
        /// </summary>
        Delivery = 1,
        /// <summary>
        /// Collection orders, which are taken by customers who want to collect the order from the store directly.
        /// </summary>
        Collect = 2
    }

    /// <summary>
    /// Indicates if the order has been paid for already, and to what extend.
    /// </summary>
    public enum PaidOnlineStatus
    {
        /// <summary>
        /// The order has not been paid for, at all.
        /// </summary>
        NotPaid = 0,
        /// <summary>
        /// The order has been paid for in full.
        /// </summary>
        FullyPaid = 1,
        /// <summary>
        /// The order has only been partially paid, and the remainder will be for the customer to pay at the store.
        /// </summary>
        PartiallyPaid = 2
    }
}
