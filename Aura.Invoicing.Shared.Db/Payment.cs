/*
 * Entity for one payment against an invoice. It holds the type, amount, optional tip, status
 * flags, and optional detail, error and step text.
 */
using System;

namespace Aura.Invoicing.Shared.Db
{
    public partial class Payment
    {
        public long Id { get; set; }
        public long InvoiceId { get; set; }
        public string Type { get; set; } = null!;
        public decimal Amount { get; set; }
        public decimal? Tip { get; set; }
        public bool IsCompleted { get; set; }
        public bool IsCancelled { get; set; }
        public string? Details { get; set; }
        public string? Error { get; set; }
        public string? StepData { get; set; }
        /// <summary>
        /// Nullable bools, so these two have a third, unset state besides true and false.
        /// </summary>
        public bool? OnlineAttempted { get; set; }
        public int? PaymentMethodId { get; set; }
        public string? PaymentRequestReference { get; set; }
        public bool? IsPendingHandover { get; set; }

        public virtual Invoice Invoice { get; set; } = null!;
    }
}
