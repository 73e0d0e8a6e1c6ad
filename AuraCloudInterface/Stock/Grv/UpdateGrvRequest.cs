/*
 * Request body for updating a GRV, with data-annotation rules for dates, costs, text lengths and
 * the optional cashup link.
 */
using AuraCloudInterface.Attributes;
using System.ComponentModel.DataAnnotations;

namespace AuraCloudInterface.Stock.Grv;

public class UpdateGrvRequest
{
    public int? SupplierId { get; set; }

    [Required]
    [NoFutureDate]
    [NoMinDate]
    public DateTime GrvDate { get; set; }

    [Required]
    [Range(0.0, double.MaxValue, ErrorMessage = "TotalCost cannot be negative")]
    public decimal TotalCost { get; set; }

    [StringLength(255)]
    public string? SupplierReference { get; set; }

    [StringLength(1000)]
    public string? Notes { get; set; }

    /// <summary>
    /// Range is checked against 1 to int.MaxValue even though the property is long, so ids above
    /// that fail; null skips the check.
    /// </summary>
    [Range(1, int.MaxValue, ErrorMessage = "When specified, CashupDataId must be greater than 0")]
    public long? CashupDataId { get; set; }

    /// <summary>
    /// Not nullable, so it is always validated; the default 0 passes the range.
    /// </summary>
    [Range(0.0, double.MaxValue, ErrorMessage = "When specified, CashupDataAmount cannot be negative")]
    public decimal CashupDataAmount { get; set; }

    [StringLength(100)]
    public string? PurchaseOrderNumber { get; set; }

    [Required]
    [NoFutureDate]
    [NoMinDate]
    public DateTime StockMovementAt { get; set; }
}
