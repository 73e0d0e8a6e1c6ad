/*
 * Wraps the theoretical stock-on-hand report rows in a nullable list.
 */
using System.Collections.Generic;

namespace AuraCloudInterface.Stock.TheoreticalStockOnHandReport;

public class TheoreticalStockOnHandReportResponse
{
    public List<TheoreticalSOH>? TheoreticalSOH { get; set; }
}
