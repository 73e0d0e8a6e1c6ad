/*
 * Logs one export run for an InvoiceExportConfiguration: when it ran, the invoice time window it
 * covered, the transaction count and net sales sent, and the result code and message.
 */
using System;

namespace Aura.Invoicing.Shared.Db;

public class InvoiceExportBrimerix
{
    public int Id { get; set; }

    public int InvoiceExportConfigurationId { get; set; }

    public DateTime Timestamp { get; set; }

    public DateTime InvoicesFromTimestamp { get; set; }

    public DateTime InvoicesToTimestamp { get; set; }

    public int TransactionCount { get; set; }

    public decimal NetSales { get; set; }

    public string ExportResultCode { get; set; } = null!;

    public string ExportResultMessage { get; set; } = null!;

    public virtual InvoiceExportConfiguration InvoiceExportConfiguration { get; set; } = null!;
}
