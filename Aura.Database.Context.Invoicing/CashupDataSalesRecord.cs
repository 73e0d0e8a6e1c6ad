/*
 * Entity for one sale in a cashup. It holds the total with taxes, the delivery charge, discounts
 * and optional gratuities, and keeps its payments as child rows.
 */
using Microsoft.EntityFrameworkCore;

namespace Aura.Database.Context.Invoicing;

public class CashupDataSalesRecord
{

    public long Id { get; set; }
    public long CashupDataId { get; set; }
    /// <summary>
    /// The sale can link to an invoice by transaction document id, by InvoiceId, or both; either
    /// field may be null.
    /// </summary>
    public string? TransactionDocumentId { get; set; }
    public long? InvoiceId { get; set; }
    public int SalesChannelId { get; set; }
    public decimal TotalIncludingTaxes { get; set; }
    public decimal DeliveryCharge { get; set; }
    public decimal Discounts { get; set; }
    public decimal? Gratuities { get; set; }
    public virtual CashupDatum CashupData { get; set; } = null!;
    public virtual Invoice? Invoice { get; set; }
    public virtual ICollection<CashupDataSalesRecordPayment> CashupDataSalesRecordPayments { get; set; } = new List<CashupDataSalesRecordPayment>();
}
