/*
 * Identifies an invoice by till id and invoice number, with a flag requiring settlement.
 */
namespace AuraCloudInterface.Payments;

public class FinalizeInvoiceRequest
{
    public int TillId { get; set; }

    public bool MustSettle { get; set; }

    public string InvoiceNumber { get; set; }
}
