// Stands in for the Zambia fiscal partner Chrilan (smart invoice API): POST
// chrilan/{storeId}/smartinv/invoice/create, for sales and, with "refund": true, their refunds.
namespace StandIn;

public class ChrilanInvoice
{
    public string Tpin { get; set; }
    public string Localid { get; set; }
    public List<ChrilanLine> Lines { get; set; } = new();
    public bool Refund { get; set; }
    public int RefundNumber { get; set; }
    public string RefundReceiptSDC { get; set; }
}
public record ChrilanLine(string Plu, decimal LineTotal, decimal Qty);

public static class Chrilan
{
    public static void Map(WebApplication app)
    {
        app.MapPost("chrilan/{storeId}/smartinv/invoice/create", (string storeId, ChrilanInvoice request, HttpContext ctx, State state) =>
        {
            lock (state.Gate)
            {
                var store = state.FindStore(storeId);
                if (store == null)
                    return Results.NotFound();
                var apiKey = store.FiscalPrinterSettings.GetValueOrDefault(IntegrationInterface.FiscalPrinter.FiscalPrinterIntegrationPartner.Zambia_Chrilan)?.GetValueOrDefault("ApiKey");
                if (apiKey == null || ctx.Request.Headers["Api-Key"] != apiKey)
                    return Rejected("401", "Invalid API key");
                // The same invoice sent again gets the receipt it was given the first time.
                if (state.Receipts.TryGetValue($"{store.Id}/Chrilan/{request.Localid}", out var issued))
                    return Accepted(issued);
                if (state.Data.Fiscal.UnansweredTpins.Contains(request.Tpin ?? ""))
                    return Results.Ok();
                var total = request.Lines.Sum(x => x.LineTotal);
                var refusal = Fiscal.Refusal(state, request.Lines.Count, request.Tpin, total);
                if (refusal != null)
                    return Rejected("101", refusal);
                if (request.Refund && !state.Receipts.Values.Any(x => x.StoreId == store.Id && x.Partner == "Chrilan" && x.RcptNo == request.RefundNumber && x.SdcId == request.RefundReceiptSDC && !x.InvoiceNo.StartsWith("cr-")))
                    return Rejected("104", $"Original receipt {request.RefundNumber} of {request.RefundReceiptSDC} not found");
                return Accepted(Fiscal.Issue(state, store, "Chrilan", request.Localid, request.Tpin, total, ctx));
            }
        });
    }

    static IResult Rejected(string code, string message) =>
        Results.Ok(new { processed = false, code, response = new { id = "CHR-" + Guid.NewGuid().ToString("N")[..8], message } });

    static IResult Accepted(Receipt receipt) => Results.Ok(new
    {
        processed = true,
        code = "000",
        response = new
        {
            id = $"CHR-{receipt.RcptNo:D6}", message = "Success", rcptNo = receipt.RcptNo, intrlData = receipt.IntrlData, rcptSign = receipt.RcptSign,
            vsdcRcptPbctDate = receipt.Date, sdcId = receipt.SdcId, mrcNo = receipt.MrcNo, qrCodeUrl = receipt.QrCodeUrl, taxData = $"A:{receipt.Total:F2}"
        }
    });
}
