using System.Collections.Generic;

namespace IntegrationInterface.Menus.Aura
{
    /// <summary>
    /// Describes the relationship between a Variant and a MenuItem
    /// </summary>
    public class MenuItemVariant
    {
        /// <summary>
        /// Links to a variant
        /// </summary>
        public int VariantId { get; set; }

        /// <summary>
        /// Links to a VariantValue - but where a menu item is overriden by this link
        /// </summary>
        public IEnumerable<MenuItemVariantValue> Values { get; set; }
    }

    /// <summary>
    /// Specifies overrides for menu item within a particular variant's value
    /// </summary>
    public class MenuItemVariantValue
    {
        /// <summary>
        /// Links to a specific VariantValue
        /// </summary>
        public int VariantValueId { get; set; }

        ///<summary>
        ///If not null, this overrides the selected menu item with the actual menu item to be sent
        ///e.g. Burger var: Paired meal - needs to order a menu item containing the burger and the drink
        ///This isn't related to the MenuItemOption relationship
        ///</summary>
        public int? MenuItemIdOverride { get; set; }

        ///<summary>
        ///If not null, this overrides the PLU code of the selected menu item. Expected use is for a high roast coffee (PLU: 1) versus a decaf coffee (alternative PLU: 2)
        ///And so, without changing the titles presented to the customer the underlying kitchen printer command and finnce would use the alternative PLU.
        ///</summary>
        public string? PluOverride { get; set; }

        /// <summary>
        /// If not null, this overrides the selected menu item by swaping the price and PLU (From the product) to its variant
        /// </summary>
        public decimal? PriceOverrideExcludingTaxes { get; set; }

        ///<summary>
        ///Specifies the order these values should show on, on each variant
        ///</summary>
        public decimal Order { get; set; }
    }
}
