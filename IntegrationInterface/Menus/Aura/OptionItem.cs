namespace IntegrationInterface.Menus.Aura
{
    /// <summary>
    /// Represents the ordering detail of a selectable item as part of an option
    /// e.g. "3 meats", "2 meats", "1 meat", "No Thanks" is a meat option with 4 option items
    /// </summary>
    public class OptionItem
    {
        ///<summary>
        ///The id of the option item, a unqiue ID assigned by the system
        ///</summary>
        public int Id { get; set; }

        ///<summary>
        ///The product code, unique within the store
        ///</summary>
        public string Code { get; set; }

        ///<summary>
        ///The id of a menu item that can be selected
        ///</summary>
        public int MenuItemId { get; set; }

        ///<summary>
        ///The name of the option item
        ///</summary>
        public string Name { get; set; }

        ///<summary>
        ///Specifies the order to show the option items, if there are multiple selections
        ///</summary>
        public decimal Order { get; set; }

        ///<summary>
        ///Specifies if the option item is by default selected, must be a default of the option and have a maximum of 1 
        ///Defaults maximum of 1 is not vaildation by the POS, but should enforce this because POS doesn't allow double
        ///default choices. Same applies to minimum selections > 1. If the maximum maxixmum is 1 or less, default to having 
        ///two default selects until further notice.
        ///</summary>
        public bool IsAutoSelected { get; set; }

        /// <summary>
        /// Specifies a default operation type of the option item, e.g. added just below the base item with a fixed (+) prefix and normal colours
        /// </summary>
        public OptionOperationTypes OperationType { get; set; }

        /// <summary>
        /// Specifies a display style for the option.  This impacts only price display and not pricing at all.
        /// </summary>
        public OptionPriceDisplay PriceDisplay { get; set; }

        /// <summary>
        /// Specifies a final override price
        /// </summary>
        public decimal? OverridePriceExcludingTaxes { get; set; }
    }
}
