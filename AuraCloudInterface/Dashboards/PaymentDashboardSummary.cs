/*
 * Summarizes payments for a dashboard as rows carrying store, payment method, payment status,
 * requested and received amounts, and a last timestamp.
 */
using System;
using System.Collections.Generic;
using IntegrationInterface.Payments;

namespace AuraCloudInterface.Dashboards;

public record PaymentDashboardSummary : DashboardSummaryBase
{
    /// <summary>
    /// default! leaves this null until assigned.
    /// </summary>
    public ICollection<Item> Items { get; set; } = default!;

    public record Item
    {
        public string StoreId { get; init; } = string.Empty;
        public PaymentMethod PaymentMethod { get; init; }
        public PaymentStatus PaymentStatus { get; init; }
        public decimal AmountRequested { get; init; }
        public decimal AmountReceived { get; init; }
        public DateTimeOffset LastTimeStamp { get; init; }
    }
}
