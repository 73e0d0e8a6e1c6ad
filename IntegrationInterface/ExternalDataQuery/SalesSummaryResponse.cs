/*
 * Mutable response pairing SalesSummary rows with counts and totals keyed by status string; each
 * property stays null until it is assigned.
 */
namespace IntegrationInterface.ExternalDataQuery;
using System.Collections.Generic;

public class SalesSummaryResponse
{
    public List<SalesSummary> SalesBreakdown { get; set; }
    public Dictionary<string, int> SalesCountsByStatus { get; set; }
    public Dictionary<string, decimal> SalesTotalsByStatus { get; set; }
}
