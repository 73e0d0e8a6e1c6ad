/*
 * Entity for one gratuity expense in a cashup, tied to a sale by a required invoice number and
 * optionally by InvoiceId and a transaction document id.
 */
using System;
using Microsoft.EntityFrameworkCore;

namespace Aura.Database.Context.Invoicing;

public class CashupDataGratuityExpense
{

    public long Id { get; set; }
    public long CashupDataId { get; set; }
    public string UniqueId { get; set; } = null!;
    public string InvoiceNumber { get; set; } = null!;
    public string? TransactionDocumentId { get; set; }
    public DateTime Date { get; set; }
    public string Description { get; set; } = null!;
    /// <summary>
    /// PaymentType is a required string, while PaymentMethodId is an optional integer with no
    /// navigation property here.
    /// </summary>
    public string PaymentType { get; set; } = null!;
    public decimal Amount { get; set; }
    public long? InvoiceId { get; set; }
    public int? PaymentMethodId { get; set; }
    public virtual CashupDatum CashupData { get; set; } = null!;
    public virtual Invoice? Invoice { get; set; }
}
