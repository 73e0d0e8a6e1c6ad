namespace OnlineOrderingInterface.Orders
{
    /// <summary>
    /// Various status response codes that are used to indicate why an
    /// order might not be successfully placed. OmniApi.OO will communicate these 
    /// statuses to the client.
    /// </summary>
    public enum OrderStatus
    {
        /// <summary>
        /// Unknown order status. 
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Orders that have been placed that have not been acknowledged by a store
        /// </summary>
        Outstanding = 1,
        /// <summary>
        /// Orders that have been placed that have been acknowledged by a store
        /// </summary>
        Acknowledged = 2,
        /// <summary>
        /// The order has been successfully placed.
        /// </summary>
        Accepted = 3,
        /// <summary>
        /// The order has been currrently denied because the store is handling the order manually.
        /// </summary>
        ManualProcessing = 4,
        /// <summary>
        /// The order was placed manually, and accepted.
        /// </summary>
        ManualAccepted = 5,
        /// <summary>
        /// The order cannot be placed because one of the items are invalid.
        /// </summary>
        InvalidItems = 6,
        /// <summary>
        /// The order cannot be placed because it was placed previously. 
        /// Orders should have a unique 'ExternalReference'.
        /// </summary>
        DuplicateOrder = 7,
        /// <summary>
        /// The order could not be placed because an item could not be found on the store.
        /// </summary>
        ItemNotFound = 8,
        /// <summary>
        /// The order has expired because it was placed outside the operating hours of the store.
        /// </summary>
        Expired = 9,
        /// <summary>
        /// There has been an error at the store and the order could not be processed.
        /// </summary>
        ErrorAtStore = 10,
        /// <summary>
        /// The request is invalid in some way.
        /// </summary>
        InvalidRequest = 11,
        /// <summary>
        /// Order has been cancelled at the store
        /// </summary>
        CancelledAtStore = 12,
        /// <summary>
        /// Order has been cancelled at the online ordering server
        /// </summary>
        OnlineOrderingError = 13
    }
}
