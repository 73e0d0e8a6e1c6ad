// Stands in for the Zambia fiscal partner ZenriMex: POST zenrimex/{storeId}/api/ZRAInvoice/onlineordering
// (invoices) and zenrimex/{storeId}/api/ZRAInvoiceCreditNote/ordercreditnote (credit notes). Also
// the receipt look-up that the partners' QR code URLs point at (GET zra/verify) and GET standin/receipts.
namespace StandIn;

public class ZenriMexOrder
{
    public string AuraInvoiceNo { get; set; }
    public string? CustTpin { get; set; }
    public List<ZenriMexItem> ItemLists { get; set; } = new();
}
public record ZenriMexItem(string ItemCode, decimal Qty, decimal TotalPriceIncludingTaxes);

public static class ZenriMex
{
    public static void Map(WebApplication app)
    {
        app.MapPost("zenrimex/{storeId}/api/ZRAInvoice/onlineordering", (string storeId, ZenriMexOrder order, HttpContext ctx, State state) => Handle(storeId, order, false, ctx, state));
        app.MapPost("zenrimex/{storeId}/api/ZRAInvoiceCreditNote/ordercreditnote", (string storeId, ZenriMexOrder order, HttpContext ctx, State state) => Handle(storeId, order, true, ctx, state));
        app.MapGet("zra/verify", (string sdcId, int rcptNo, State state) =>
        {
            lock (state.Gate)
                return state.Receipts.Values.FirstOrDefault(x => x.SdcId == sdcId && x.RcptNo == rcptNo) is { } receipt ? Results.Ok(receipt) : Results.NotFound();
        });
        app.MapGet("standin/receipts", (string? storeId, State state) =>
        {
            lock (state.Gate) return Results.Ok(state.Receipts.Values.Where(x => storeId == null || x.StoreId == storeId).ToList());
        });
    }

    static IResult Handle(string storeId, ZenriMexOrder order, bool creditNote, HttpContext ctx, State state)
    {
        lock (state.Gate)
        {
            var store = state.FindStore(storeId);
            if (store == null)
                return Results.NotFound();
            // A credit note carries its invoice's number; it is kept under "cr-" and that number.
            var number = (creditNote ? "cr-" : "") + order.AuraInvoiceNo;
            if (state.Receipts.TryGetValue($"{store.Id}/ZenriMex/{number}", out var issued))
                return Accepted(issued, store, order);
            if (state.Data.Fiscal.UnansweredTpins.Contains(order.CustTpin ?? ""))
                return Results.Ok();
            var total = order.ItemLists.Sum(x => x.TotalPriceIncludingTaxes);
            var refusal = Fiscal.Refusal(state, order.ItemLists.Count, order.CustTpin, total);
            if (refusal == null && creditNote && !state.Receipts.ContainsKey($"{store.Id}/ZenriMex/{order.AuraInvoiceNo}"))
                refusal = $"Invoice {order.AuraInvoiceNo} not found";
            if (refusal != null)
                return Results.Ok(new { ok = 0, response = new { statusCode = 0, message = refusal, data = Array.Empty<object>() } });
            return Accepted(Fiscal.Issue(state, store, "ZenriMex", number, order.CustTpin, total, ctx), store, order);
        }
    }

    static IResult Accepted(Receipt receipt, Store store, ZenriMexOrder order) => Results.Ok(new
    {
        ok = 1,
        response = new
        {
            statusCode = 1,
            message = "Success",
            data = new[]
            {
                new
                {
                    invoiceNumber = order.AuraInvoiceNo, date = receipt.IssuedAt, isProcess = true, rcptNo = receipt.RcptNo.ToString(), intrlData = receipt.IntrlData,
                    rcptSign = receipt.RcptSign, vsdcRcptPbctDate = receipt.Date, sdcId = receipt.SdcId, mrcNo = receipt.MrcNo, qrCodeUrl = receipt.QrCodeUrl,
                    customerTpin = order.CustTpin, companyTpin = store.FiscalDevice.GetValueOrDefault("companyTpin"), companyName = store.FiscalDevice.GetValueOrDefault("companyName"),
                    brandName = store.BrandName, addressInfo = store.FiscalDevice.GetValueOrDefault("address")
                }
            }
        }
    });
}

/// <summary>What both Zambia partners share: the rejection rules and the issuing of receipt numbers.</summary>
public static class Fiscal
{
    public static string? Refusal(State state, int lines, string? tpin, decimal total) =>
        lines == 0 ? "The invoice has no lines"
        : tpin != null && state.Data.Fiscal.RejectedTpins.TryGetValue(tpin, out var message) ? message
        : Math.Abs(total) > state.Data.Fiscal.MaxInvoiceTotal ? $"Invoice total {total:F2} exceeds {state.Data.Fiscal.MaxInvoiceTotal:F2}"
        : null;

    public static Receipt Issue(State state, Store store, string partner, string invoiceNo, string? tpin, decimal total, HttpContext ctx)
    {
        // One fiscal device (SDC) per store numbers its receipts, whichever partner sends them.
        var rcptNo = state.LastReceiptNo[store.Id] = state.LastReceiptNo.GetValueOrDefault(store.Id) + 1;
        var sdcId = store.FiscalDevice.GetValueOrDefault("sdcId");
        var issuedAt = DateTime.Now;
        var sign = State.Digest($"{sdcId}|{rcptNo}|{invoiceNo}|{total:F2}|{tpin}", 16);
        var receipt = new Receipt(store.Id, partner, invoiceNo, rcptNo, string.Join("-", sign.Chunk(4).Select(x => new string(x))),
            State.Digest($"{invoiceNo}|{total:F2}|{issuedAt:O}", 26), sdcId, store.FiscalDevice.GetValueOrDefault("mrcNo"), issuedAt, issuedAt.ToString("yyyyMMddHHmmss"),
            $"{State.Self(ctx)}/zra/verify?sdcId={sdcId}&rcptNo={rcptNo}&sign={sign}", total);
        state.Receipts[$"{store.Id}/{partner}/{invoiceNo}"] = receipt;
        return receipt;
    }
}
