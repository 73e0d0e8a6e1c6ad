/*
 * Gives a flat listing view of one invoice: identifiers, status and type, channel and staff
 * logins, timestamps, nullable money figures including outstanding payment and change, and parked
 * and lounge references.
 */
#nullable enable

using AuraCloudInterface.Constants;
using IntegrationInterface.Constants;
using System;

namespace AuraCloudInterface.Invoices
{
    public class InvoiceSummary
    {
        public long Id { get; set; }

        /// <summary>
        /// Nullable long here, whereas InvoiceDetails holds StoreInvoiceId as a string.
        /// </summary>
        public long? StoreInvoiceId { get; set; }

        public string? ExternalId { get; set; }

        public InvoiceStatus Status { get; set; }

        public InvoiceType InvoiceType { get; set; }

        public int? TableNumber { get; set; }

        public int? SalesChannelId { get; set; }

        public string? SalesChannelReference { get; set; }

        public bool EatIn { get; set; }

        public bool Completed { get; set; }

        public string? EmployeeLogin { get; set; }

        public int TillId { get; set; }

        public string? Source { get; set; }

        public DateTime CreatedTimestamp { get; set; }
        
        public DateTime UpdatedTimestamp { get; set; }
        
        public DateTime? PaidTimestamp { get; set; }
        
        public DateTime? VoidTimestamp { get; set; }

        public string? DriverLogin { get; set; }
        
        public long LocalId { get; set; }

        public string? InvoiceId { get; set; }

        /// <summary>
        /// Nullable int here, while InvoiceDetails uses a non-null long OrderNumber.
        /// </summary>
        public int? OrderNumber { get; set; }

        public string? CloudDevice { get; set; }

        public int? MenuRevisionId { get; set; }

        /// <summary>
        /// Named PriceIncludingTaxes and PriceExcludingTaxes here, while InvoiceDetails uses
        /// TotalIncludingTaxes and TotalExcludingTaxes.
        /// </summary>
        public decimal? PriceIncludingTaxes { get; set; }

        public decimal? PriceExcludingTaxes { get; set; }

        public decimal? AmountPaid { get; set; }

        public decimal? Tip { get; set; }

        /// <summary>
        /// Singular LineDiscount here, while InvoiceDetails uses LineDiscounts.
        /// </summary>
        public decimal? LineDiscount { get; set; }
        
        public decimal? TransactionDiscount { get; set; }

        public decimal? OutstandingPayment { get; set; }
        
        public decimal? Change { get; set; }

        public decimal? DeliveryCharge { get; set; }

        /// <summary>
        /// Written with its full namespace because two Constants namespaces are imported in this
        /// file.
        /// </summary>
        public AuraCloudInterface.Constants.InvoiceAccountType AccountType { get; set; }

        public string? VoidReason { get; set; }

        public string? ParkedReference { get; set; }

        public string? LoungeReference { get; set; }
    }
}
