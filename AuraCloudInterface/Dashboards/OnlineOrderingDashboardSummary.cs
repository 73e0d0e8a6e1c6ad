/*
 * Summarizes online ordering for a dashboard as order rows plus string-keyed device summaries,
 * extending the shared summary base.
 */
using System;
using System.Collections.Generic;
using IntegrationInterface.OnlineOrdering;

namespace AuraCloudInterface.Dashboards;

public record OnlineOrderingDashboardSummary : DashboardSummaryBase
{
    public ICollection<Item> Items { get; set; } = default!;
    /// <summary>
    /// Starts as an empty dictionary, unlike Items, whose default! leaves it null.
    /// </summary>
    public Dictionary<string, Common.DeviceSummary> Devices { get; set; } = [];

    /// <summary>
    /// Rows are init-only; string fields start empty rather than null.
    /// </summary>
    public record Item
    {
        public string StoreId { get; init; } = string.Empty;
        public int IntegrationPartnerId { get; init; }
        public string IntegrationPartnerName { get; init; } = string.Empty;
        public bool IsPaid { get; init; }
        public int OrderStatusId { get; init; }
        public string OrderStatusName { get; init; } = string.Empty;
        public int TotalCount { get; init; }
        public decimal TotalAmount { get; init; }
        public DateTimeOffset LastTimeStamp { get; init; }
    }
}
