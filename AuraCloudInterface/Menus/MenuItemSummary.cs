using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using Aura.Common;
using AuraCloudInterface.Allergens;
using AuraCloudInterface.Audits;
using AuraCloudInterface.Menus;
using AuraCloudInterface.Menus.Options;
using AuraCloudInterface.Properties;
using AuraCloudInterface.Stock;
using IntegrationInterface;

namespace AuraCloudInterface.Menus
{
    /// <summary>
    ///     Stores summarised information of an item on a menu.
    /// </summary>
    public class MenuItemSummary
    {
        /// <summary>
        ///     The Menu Item Id.
        /// </summary>
        public int MenuItemId { get; set; }

        /// <summary>
        ///     The Menu Item name. English name for a multi language menu.
        /// </summary>
        public string? Name { get; set; }

        /// <summary>
        ///     The menu item description.
        /// </summary>
        public string? Description { get; set; }
        
        /// <summary>
        ///     An abbreviated version of the menu item name.
        /// </summary>
        public string? AbbreviatedName { get; set; }

        /// <summary>
        ///     The item barcode (bar or Qr code).
        /// </summary>
        public string? Barcode { get; set; }

        /// <summary>
        ///     Allows the menu item to be sold as a retail product.
        /// </summary>
        public bool IsRetailFlag { get; set; }

        /// <summary>
        ///     The brand Id.
        /// </summary>
        public int BrandId { get; set; }

        /// <summary>
        ///     The PLU Code.
        /// </summary>
        public string? PluCode { get; set; }

        /// <summary>
        ///     The media id for this menu item.
        /// </summary>
        public string? MediaId { get; set; }

        /// <summary>
        ///     The Category Id.
        /// </summary>
        public int? CategoryId { get; set; }

        /// <summary>
        ///     Whether this menu item is a placeholder.
        /// </summary>
        public bool IsPlaceHolder { get; set; }

        /// <summary>
        ///     Net price.
        /// </summary>
        public decimal? PriceExcludingTaxes { get; set; }

        /// <summary>
        ///     Determines if the product is royalty exempt.
        /// </summary>
        public bool IsRoyaltyExempt { get; set; }

        /// <summary>
        ///     Collection of TaxRtes ids
        /// </summary>
        public IEnumerable<int>? TaxRateIds { get; set; }

        /// <summary>
        ///     Collection of Royalty ids
        /// </summary>
        public IEnumerable<int>? RoyaltyIds { get; set; }

        /// <summary>
        ///     Collection of Production Area Ids
        /// </summary>
        public IEnumerable<int>? ProductionRoleIds { get; set; }

        /// <summary>
        ///     Collection of VariantValues assigned to a menu item
        /// </summary>
        public IEnumerable<VariantValueSummary>? VariantValues { get; set; }

        /// <summary>
        ///     Collection of OptionIds
        /// </summary>
        public IEnumerable<int>? OptionIds { get; set; }
        
        /// <summary>
        ///     Collection of MapOptions as OptionInfo.
        /// </summary>
        public IEnumerable<OptionInfo>? MapOptionList { get; set; }

        /// <summary>
        ///     Collection of MenuPropertyIds a menu item can have
        /// </summary>
        public IEnumerable<int>? PropertyIds { get; set; }

        /// <summary>
        ///     Collection of allergens a menu item can have.
        /// </summary>
        public IEnumerable<int>? AllergenIds { get; set; }

        /// <summary>
        ///     The number of its child menu items.
        /// </summary>
        public int ItemsCount { get; set; }

        /// <summary>
        ///     Display order.
        /// </summary>
        public int? Order { get; set; }

        /// <summary>
        ///     Preparation time in minutes.
        /// </summary>
        public int? FoodPrepMinutes { get; set; }

        /// <summary>
        ///     The colour of the menu button background colour.
        /// </summary>
        public string? BackgroundColour { get; set; }

        /// <summary>
        ///     Foreground colour.
        /// </summary>
        public string? ForegroundColour { get; set; }

        /// <summary>
        ///     Make menu available at this time.
        /// </summary>
        public DateTime? ActivateDate { get; set; }

        /// <summary>
        ///     Make menu unavailable at this time.
        /// </summary>
        public DateTime? DeActivateDate { get; set; }

        /// <summary>
        ///     Popularity.
        /// </summary>
        public int? Popularity { get; set; }

        /// <summary>
        ///     Information object for a menu item.
        /// </summary>
        public MenuItemInformationSummary? Information { get; set; }

        /// <summary>
        /// Collection of menu revision content for upserting a menu revision content item.
        /// </summary>
        public IEnumerable<MenuRevisionContentSummary>? MenuRevisionContent { get; set; }
        
        /// <summary>
        /// Denormalised category name.
        /// </summary>
        public string? CategoryName { get; set; }
        
        /// <summary>
        /// Whether this item has been archived
        /// </summary>
        public bool IsArchived { get; set; }
        
        /// <summary>
        /// Forward facing recipe object.
        /// </summary>
        public MenuItemRecipeSummary? RecipeSummary { get; set; }
    }
}
