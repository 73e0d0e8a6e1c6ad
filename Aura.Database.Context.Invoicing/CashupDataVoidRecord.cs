/*
 * Entity for one voided amount in a cashup, optionally linked to an invoice by document id string,
 * by InvoiceId, or by both.
 */
using Microsoft.EntityFrameworkCore;

namespace Aura.Database.Context.Invoicing;

public class CashupDataVoidRecord
{

    public long Id { get; set; }
    public long CashupDataId { get; set; }
    public string? TransactionDocumentId { get; set; }
    public long? InvoiceId { get; set; }
    public decimal Amount { get; set; }
    public virtual CashupDatum CashupData { get; set; } = null!;
    public virtual Invoice? Invoice { get; set; }
}
