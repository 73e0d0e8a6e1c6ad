/*
 * Wraps the theoretical sales report rows in a nullable list.
 */
using System.Collections.Generic;

namespace AuraCloudInterface.Stock.TheoreticalSalesReport;

public class TheoreticalSalesReportResponse
{
    public List<TheoreticalSale>? Sales { get; set; }
}
