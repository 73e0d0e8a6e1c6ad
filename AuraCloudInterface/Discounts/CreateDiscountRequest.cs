using System.ComponentModel.DataAnnotations;

namespace AuraCloudInterface.Discounts;

/// <summary>
/// CreateDiscountRequest
/// </summary>
public class CreateDiscountRequest
{
    /// <summary>
    /// Discount code
    /// </summary>
    /// <example>DISC-0001</example>
    [Required]
    [StringLength(20, ErrorMessage = "Code cannot exceed 20 characters")]
    public string Code { get; set; }
    
    /// <summary>
    /// Discount name
    /// </summary>
    /// <example>DISC-0001</example>
    [Required]
    [StringLength(250, ErrorMessage = "Name cannot exceed 250 characters")]
    public string Name { get; set; }
    
    /// <summary>
    /// Monetary value if the discount is a fixed amount discount.
    /// </summary>
    /// <example>3.50</example>
    [Required]
    [Range(0, (double)decimal.MaxValue, ErrorMessage = "Amount must be a positive value")]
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
    public bool IsPercentage { get; set; } = false;
    
    /// <summary>
    /// Is body item discount
    /// </summary>
    /// <example>false</example>
    public bool IsPriceOverride { get; set; } = false;
    
    /// <summary>
    /// Used to have a discount entity with no monetary difference, just change how the item is counted e.g.
    /// Selling 3 items for a price of 2 would be a discount of fixed amount 0 set to only apply to the base item.
    /// The base item is the item to which a modifier was attached.
    /// </summary>
    public bool OnlyApplyToBaseItem { get; set; } = false;
    
    /// <summary>
    /// Is the discount created by another service on demand
    /// e.g. Bundled products discount created by the product bundle service
    /// </summary>
    public bool IsCreatedOnDemand { get; set; } = false;
}
