namespace OnlineOrderingInterface.Menus
{
    /// <summary>
    /// Types of operations the option can have when they're selected in an order.
    /// </summary>
    public enum OptionOperationTypes
    {
        /// <summary>
        /// When an Option Item is applied to an Option, it will replace the specified Menu Item if it exists within the parent item.
        /// </summary>
        Replace = 1,
        /// <summary>
        /// When an Option Item is applied to an Option, it will add the specified Menu Item to the parent item.
        /// </summary>
        Add = 2
    }

    /// <summary>
    /// Even though an Option Item can override the price, this is just an indication and the price will always have to be subtracted or added
    /// </summary>
    public enum OptionPriceDisplay
    {
        /// <summary>
        /// Add the price overriden for this option item, to display the Menu Item option pricing
        /// </summary>
        Add = 1,
        /// <summary>
        /// Calculate the difference in price of this Option Item from the default pricing and display that amount
        /// </summary>
        Difference = 2
    }
}
