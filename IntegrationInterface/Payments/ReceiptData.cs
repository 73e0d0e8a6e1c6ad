namespace IntegrationInterface.Payments;

/// <summary>
/// What a payment adds to a receipt template: transaction fields to print, named values and named
/// tables of rows.
/// </summary>
public class ReceiptData
{
    public int ReceiptId { get; set; }
    public IEnumerable<string> TransactionFields { get; set; } = new List<string>();
    public Dictionary<string, string> PaymentParameters { get; set; } = new();
    public Dictionary<string, IEnumerable<IEnumerable<string>>> PaymentTableParameters { get; set; } = new();
}
