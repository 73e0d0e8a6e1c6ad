/*
 * Integer id and name of one receipt type.
 */
namespace AuraCloudInterface.Receipts;

public class ReceiptTypeSummary
{
    public int Id { get; set; }

    public string Name { get; set; }
}
