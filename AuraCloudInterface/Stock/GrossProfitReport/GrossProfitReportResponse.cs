/*
 * Response carrying an optional inventory collection for gross profit reporting, plus an
 * id-and-name record.
 */
using ProfitAndLossReport;
using System.Collections.Generic;

namespace AuraCloudInterface.Stock.GrossProfitReport;

public class GrossProfitReportResponse
{
    public ICollection<Inventory>? Inventory { get; set; }
}

public record InventoryStockList(int Id, string Name);
