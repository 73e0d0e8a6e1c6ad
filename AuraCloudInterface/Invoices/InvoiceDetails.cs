/*
 * Gives the full view of one invoice: identity, status, order and channel references, timestamps,
 * nullable money totals and discounts, the basket, account type and void reason.
 */
#nullable enable

using AuraCloudInterface.Constants;
using IntegrationInterface.Constants;
using System;

namespace AuraCloudInterface.Invoices
{
    public class InvoiceDetails
    {
        public long Id { get; set; }
        
        public InvoiceStatus Status { get; set; }

        public string? StoreInvoiceId { get; set; }

        public string? DeviceId { get; set; }

        public long OrderNumber { get; set; }

        public int? SalesChannelId { get; set; }

        public string? SalesChannelReference { get; set; }

        public bool EatIn { get; set; }

        public string? Source { get; set; }

        public DateTime CreatedTimestamp { get; set; }
        
        /// <summary>
        /// Nullable, unlike CreatedTimestamp and LastUpdatedTimestamp, so it can be left unset.
        /// </summary>
        public DateTime? PaidTimestamp { get; set; }
        
        public DateTime LastUpdatedTimestamp { get; set; }
        
        public DateTime? VoidTimestamp { get; set; }

        public InvoiceType InvoiceType { get; set; }

        public int? TableNumber { get; set; }

        public int? MenuRevisionId { get; set; }

        /// <summary>
        /// Money figures are nullable decimals, so a missing amount stays distinct from zero.
        /// </summary>
        public decimal? TotalIncludingTaxes { get; set; }
        
        public decimal? TotalExcludingTaxes { get; set; }
        
        public decimal? AmountPaid { get; set; }
        
        public decimal? Tip { get; set; }
        
        public decimal? LineDiscounts { get; set; }
        
        public decimal? TransactionDiscount { get; set; }

        public decimal? DeliveryCharge { get; set; }

        /// <summary>
        /// May be null when no basket is included.
        /// </summary>
        public Basket? Basket { get; set; }

        /// <summary>
        /// Written with its full namespace because two Constants namespaces are imported in this
        /// file.
        /// </summary>
        public AuraCloudInterface.Constants.InvoiceAccountType AccountType { get; set; }

        public string? VoidReason { get; set; }
    }
}
