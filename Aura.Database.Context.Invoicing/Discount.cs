/*
 * Entity for a discount defined per brand and store, with a code, a name, an amount and flags for
 * how it applies; invoice discount rows refer to it.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;

namespace Aura.Database.Context.Invoicing;

public class Discount
{

    public int Id { get; set; }

    // target data
    public int BrandId { get; set; }
    public string StoreId { get; set; } = null!;
    public string Code { get; set; } = null!;

    // data
    public bool IsArchived { get; set; }
    public string Name { get; set; } = null!;
    public decimal Amount { get; set; }
    /// <summary>
    /// IsFixed, IsPercentage and IsPriceOverride are separate booleans, and nothing in this class
    /// requires exactly one of them to be true.
    /// </summary>
    public bool IsFixed { get; set; }
    public bool IsPercentage { get; set; }
    public bool IsPriceOverride { get; set; }
    public bool OnlyApplyToBaseItem { get; set; }
    public bool WasAutoCreated { get; set; }

    public virtual ICollection<InvoiceDiscount> InvoiceDiscounts { get; set; } = new List<InvoiceDiscount>();
}
