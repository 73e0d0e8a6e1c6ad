/*
 * Data shapes for the request sent to, and the response received from, the partner service; the
 * lower-case property names mirror that service's JSON fields. An OrderRequest carries the invoice
 * header and its item lines. The OrderResponse wraps a status code, a message and an array of
 * receipt records.
 */
namespace Aura.Service.InStore.FiscalPrinterIntegrations.Zambia_ZenriMex;

public class OrderRequest
{
    public string auraInvoiceNo { get; set; }

    public string custTpin { get; set; }

    public string? customerName { get; set; }
    public DateTime salesDt { get; set; }

    /// <summary>
    /// One entry per item line, each carrying quantity, unit price and line totals excluding and
    /// including taxes.
    /// </summary>
    public Itemlist[] itemLists { get; set; }
}

public class Itemlist
{
    public string itemCode { get; set; }

    public string name { get; set; }

    public decimal qty { get; set; }

    public decimal price { get; set; }

    public decimal totalPriceExcludingTaxes { get; set; }

    public decimal totalPriceIncludingTaxes { get; set; }
}

public class OrderResponse
{
    /// <summary>
    /// Top-level flag; the status details are in response.
    /// </summary>
    public int ok { get; set; }
    public Response response { get; set; }
}

public class Response
{
    public int statusCode { get; set; }
    public string message { get; set; }
    /// <summary>
    /// Receipt details per processed invoice, including receipt number, signature and QR code URL.
    /// </summary>
    public Datum[] data { get; set; }
}

public class Datum
{
    public string invoiceNumber { get; set; }
    public DateTime date { get; set; }
    public bool isProcess { get; set; }
    public string rcptNo { get; set; }
    public string intrlData { get; set; }
    public string rcptSign { get; set; }
    public string vsdcRcptPbctDate { get; set; }
    public string sdcId { get; set; }
    public string mrcNo { get; set; }
    public string qrCodeUrl { get; set; }
    public string customerTpin { get; set; }
    public string companyTpin { get; set; }
    public string companyName { get; set; }
    public string brandName { get; set; }
    public string addressInfo { get; set; }
}
