// Stands in for the Pesapal payment gateway (POST pesapal): card sales ("method":"card"), M-Pesa
// sales ("mpesa"), which may stay pending, and their status re-query ("mpesa_till").
using System.Globalization;

namespace StandIn;

public class PesapalSale
{
    public string Reference { get; set; }
    public string Method { get; set; }
    public PesapalAmount Paymentdetails { get; set; }
    public PesapalCustomer Customerdetails { get; set; }
}
public record PesapalAmount(string Amount, string Currency);
public record PesapalCustomer(string Phone);

/// <summary>A sale the gateway has seen, by reference; M-Pesa ones may still be pending.</summary>
public class PesapalTransaction
{
    public string Phone { get; set; }
    public int PendingQueriesLeft { get; set; }
    public Dictionary<string, string?> Answer { get; set; }
}

public static class Pesapal
{
    public static void Map(WebApplication app)
    {
        app.MapPost("pesapal", (PesapalSale sale, State state) =>
        {
            lock (state.Gate)
            {
                var rules = state.Data.Pesapal;
                state.PesapalTransactions.TryGetValue(sale.Reference ?? "", out var known);
                if (sale.Method == "mpesa_till")
                {
                    // A status re-query: a pending sale settles once its pending queries are used up.
                    if (known == null)
                        return Results.Ok(Answer("25", "Unable to locate transaction " + sale.Reference, "DECLINED"));
                    if (known.Answer["responsecode"] == "33" && known.PendingQueriesLeft-- <= 0)
                        known.Answer = MpesaApproved(rules, known.Phone);
                    return Results.Ok(known.Answer);
                }
                if (known != null)
                    return Results.Ok(Answer("94", "Duplicate transaction " + sale.Reference, "DECLINED"));
                if (!decimal.TryParse(sale.Paymentdetails?.Amount, NumberStyles.Number, CultureInfo.InvariantCulture, out var amount) || amount <= 0)
                    return Results.Ok(Answer("13", "Invalid amount " + sale.Paymentdetails?.Amount, "DECLINED"));

                var transaction = new PesapalTransaction();
                if (sale.Method == "mpesa")
                {
                    var phone = transaction.Phone = sale.Customerdetails?.Phone ?? "";
                    if (phone.Length < 9 || !phone.All(char.IsDigit))
                        return Results.Ok(Answer("14", "Invalid phone number " + phone, "DECLINED"));
                    var pending = rules.MpesaPending.TryGetValue(phone, out var queries);
                    transaction.PendingQueriesLeft = queries;
                    transaction.Answer = rules.MpesaDeclines.TryGetValue(phone, out var declined) ? Answer("51", declined, "DECLINED")
                        : pending ? Answer("33", "Awaiting customer confirmation on " + phone, "PENDING")
                        : MpesaApproved(rules, phone);
                }
                else
                {
                    var decline = rules.CardDeclines.FirstOrDefault(x => x.Amount == amount);
                    var answer = transaction.Answer = decline != null ? Answer(decline.Code, decline.Description, "DECLINED")
                        : Answer("00", "Approved", "APPROVED", authcode: State.Random("0123456789", 6));
                    answer["RRN"] = (100000000000 + ++state.Sequence).ToString();
                    answer["txntoken"] = decline == null ? Guid.NewGuid().ToString("N") : null;
                    answer["merchantid"] = rules.MerchantId;
                    answer["terminalid"] = rules.TerminalId;
                    answer["PAN"] = rules.CardPan;
                    answer["expirydate"] = rules.CardExpiry;
                    answer["entrymode"] = "CHIP";
                    answer["printdata"] = $"SALE {sale.Paymentdetails.Currency} {amount:F2} {answer["responsemsg"]}";
                }
                state.PesapalTransactions[sale.Reference] = transaction;
                return Results.Ok(transaction.Answer);
            }
        });
    }

    static Dictionary<string, string?> MpesaApproved(PesapalRules rules, string phone) =>
        Answer("00", "Approved", "APPROVED", authcode: "S" + State.Random("ABCDEFGHJKLMNPQRSTUVWXYZ0123456789", 9),
            customername: rules.Customers.GetValueOrDefault(phone, "M-PESA CUSTOMER " + phone[^4..]));

    static Dictionary<string, string?> Answer(string code, string description, string message, string? authcode = null, string? customername = null) =>
        new() { ["responsecode"] = code, ["responsedesc"] = description, ["responsemsg"] = message, ["authcode"] = authcode, ["customername"] = customername };
}
