using AuraCloudInterface.Base;

namespace AuraCloudInterface.Discounts;

/// <summary>
/// DiscountSummary
/// </summary>
public class DiscountSummary : EntitySummary
{
    /// <summary>
    /// Discount code
    /// </summary>
    /// <example>DISC-0001</example>
    public string Code { get; set; }
    
    /// <summary>
    /// Reference of the discount
    /// </summary>
    /// <example>DISC-0001</example>
    public string Reference => Code;
    
    /// <summary>
    /// Discount name
    /// </summary>
    /// <example>Charity discount</example>
    public string Name { get; set; }
    
    /// <summary>
    /// Monetary value if the discount is a fixed amount discount.
    /// </summary>
    /// <example>3.50</example>
    public decimal Amount { get; set; }
    
    /// <summary>
    /// Is fixed discount
    /// </summary>
    /// <example>true</example>
    public bool IsFixed { get; set; }
    
    /// <summary>
    /// Is percentage discount
    /// </summary>
    /// <example>false</example>
    public bool IsPercentage { get; set; }
    
    /// <summary>
    /// Is body item discount
    /// </summary>
    /// <example>false</example>
    public bool IsPriceOverride { get; set; }
    
    /// <summary>
    /// Used to have a discount entity with no monetary difference, just change how the item is counted e.g.
    /// Selling 3 items for a price of 2 would be a discount of fixed amount 0 set to only apply to the base item.
    /// The base item is the item to which a modifier was attached.
    /// </summary>
    public bool OnlyApplyToBaseItem { get; set; }
    
    /// <summary>
    /// Is the discount created by another service on demand
    /// e.g. Bundled products discount created by the product bundle service
    /// </summary>
    public bool IsCreatedOnDemand { get; set; }
    
    /// <summary>
    /// If the discount has been archived
    /// </summary>
    public bool IsArchived { get; set; }
}
