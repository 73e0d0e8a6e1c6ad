/*
 * Positional record of one Grv line: ids, number, date, quantity, costs, taxes, supplier, unit.
 */
namespace AuraCloudInterface.Stock.Grv;

public record LastPurchaseSummary(
    int GrvId,
    int GrvNumber,
    DateTime GrvDate,
    int GrvItemId,
    decimal QuantityGrv,
    decimal TotalCostExcl,
    decimal TotalCostIncl,
    decimal TotalTaxes,
    string SupplierName,
    string UnitOfMeasure
);
