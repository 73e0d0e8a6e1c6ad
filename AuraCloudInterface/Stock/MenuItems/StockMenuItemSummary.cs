/*
 * Flat summary of a stock menu item: identity, pricing, category, display colours, activation
 * window and sets of related ids. Its variant values use VariantValueSummary, which is why the
 * Menus namespace is imported.
 */
using AuraCloudInterface.Menus;

namespace AuraCloudInterface.Stock.MenuItems;

public class StockMenuItemSummary
{
    public int MenuItemId { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public int BrandId { get; set; }
    public string PluCode { get; set; }
    public string MediaId { get; set; }
    public int? CategoryId { get; set; }
    public string CategoryName { get; set; }
    public bool IsPlaceHolder { get; set; }
    /// <summary>
    /// The price is nullable, so a missing price stays separate from a price of zero.
    /// </summary>
    public decimal? PriceExcludingTaxes { get; set; }
    public bool IsRoyaltyExempt { get; set; }
    /// <summary>
    /// None of the id collections has an initializer, so each one is null until it is assigned, not
    /// empty.
    /// </summary>
    public IEnumerable<int> TaxRateIds { get; set; }
    public IEnumerable<int> RoyaltyIds { get; set; }
    public IEnumerable<int> ProductionRoleIds { get; set; }
    public IEnumerable<VariantValueSummary> VariantValues { get; set; }
    public IEnumerable<int> OptionIds { get; set; }
    public IEnumerable<int> PropertyIds { get; set; }
    public IEnumerable<int> AllergenIds { get; set; }
    public int ItemsCount { get; set; }
    public int? Order { get; set; }
    public int? FoodPrepMinutes { get; set; }
    public string BackgroundColour { get; set; }
    public string ForegroundColour { get; set; }
    public DateTime? ActivateDate { get; set; }
    public DateTime? DeActivateDate { get; set; }
    public int? Popularity { get; set; }
    public bool IsArchived { get; set; }
}
