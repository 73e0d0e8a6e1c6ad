/*
 * Define the stored records for fiscal printer invoices and credit notes. Each record carries the
 * request sent, an integer status, submit and update timestamps, an optional error, and the
 * optional response and provider exchange. CreditNote adds an integer InvoiceId, and
 * InvoiceResponseData stores field/value pairs keyed the same way.
 */
using Microsoft.EntityFrameworkCore.Metadata.Conventions;
using System;

namespace Aura.Service.InStore.FiscalPrinterDb
{
    public class CreditNote
    {
        /// <summary>
        /// Defaults to true, so each newly constructed credit note starts flagged as needing sync.
        /// </summary>
        public bool SyncRequired { get; set; } = true;
        public int Id { get; set; }
        public int InvoiceId { get; set; }
        public string InvoiceNumber { get; set; }
        public string StoreId { get; set; }
        public string RequestData { get; set; }
        /// <summary>
        /// The status is stored as a plain int, so any mapping to named states happens outside
        /// these classes.
        /// </summary>
        public int FiscalPrinterInvoiceStatus { get; set; }
        public DateTime SubmittedAt { get; set; }
        public DateTime LastUpdatedAt { get; set; }
        public string? ErrorMessage { get; set; }
        public string? ResponseData { get; set; }
        public string? ProviderRequest { get; set; }
        public string? ProviderResponse { get; set; }
    }

    public class Invoice
    {
        /// <summary>
        /// Same default as on CreditNote: each new invoice starts flagged as needing sync.
        /// </summary>
        public bool SyncRequired { get; set; } = true;
        public int Id { get; set; }
        public string InvoiceNumber { get; set; }
        public string StoreId { get; set; }
        public string RequestData { get; set; }
        public int FiscalPrinterInvoiceStatus { get; set; }
        public DateTime SubmittedAt { get; set; }
        public DateTime LastUpdatedAt { get; set; }
        public string? ErrorMessage { get; set; }
        public string? ResponseData { get; set; }
        public string? ProviderRequest { get; set; }
        public string? ProviderResponse { get; set; }
    }
    /// <summary>
    /// Holds one row per field/value pair, so a single InvoiceId can own many rows.
    /// </summary>
    public class InvoiceResponseData
    {
        public int Id { get; set; }
        public int InvoiceId { get; set; }
        public string Field { get; set; }
        public string Value { get; set; }

    }
}
