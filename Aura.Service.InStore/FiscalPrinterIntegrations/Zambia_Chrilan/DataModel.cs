/*
 * Shapes the JSON exchanged with the Zambia Chrilan fiscal partner: an InvoiceRouteRequest with
 * its Line items goes out, and an InvoiceRouteResponse comes back, wrapping the issued receipt's
 * details in InvoiceRouteResponseData.
 */
namespace Aura.Service.InStore.FiscalPrinterIntegrations.Zambia_Chrilan;

/// <summary>
/// Sale or refund sent to smartinv/invoice/create; refund and the refund fields tell them apart.
/// </summary>
public class InvoiceRouteRequest
{
    public int rate { get; set; }
    public string user { get; set; }
    public string auditNumber { get; set; }
    public string tpin { get; set; }
    public string note { get; set; }
    public string localid { get; set; }
    /// <summary>
    /// Left unset, this is null rather than an empty array.
    /// </summary>
    public Line[] lines { get; set; }
    public bool autoCreate { get; set; }
    public bool refund { get; set; }
    /// <summary>
    /// Left unset on a sale, this stays 0, and the two refund strings below stay null.
    /// </summary>
    public int refundNumber { get; set; }
    public string refundReceiptSDC { get; set; }
    public string refundResCode { get; set; }
}

public class Line
{
    public string plu { get; set; }
    public string description { get; set; }
    public decimal lineTotal { get; set; }
    public decimal qty { get; set; }
    public decimal newQty { get; set; }
    public decimal discountPercent { get; set; }
    public string type { get; set; }
}

/// <summary>
/// Partner reply; success is processed with code "000".
/// </summary>
public class InvoiceRouteResponse
{
    public bool processed { get; set; }
    public string code { get; set; }
    public InvoiceRouteResponseData response { get; set; }
}

public class InvoiceRouteResponseData
{
    public string id { get; set; }
    public string message { get; set; }
    /// <summary>
    /// Nullable, so a reply without a receipt number reads as null rather than 0.
    /// </summary>
    public int? rcptNo { get; set; }
    public string intrlData { get; set; }
    public string rcptSign { get; set; }
    public string vsdcRcptPbctDate { get; set; }
    public string sdcId { get; set; }
    public string mrcNo { get; set; }
    public string qrCodeUrl { get; set; }
    public string taxData { get; set; }
}
