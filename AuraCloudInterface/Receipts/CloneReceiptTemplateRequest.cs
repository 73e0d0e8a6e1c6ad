/*
 * Names the brand to copy a receipt template into and whether to overwrite an existing one.
 */
namespace AuraCloudInterface.Receipts;

public class CloneReceiptTemplateRequest
{
    public int DestinationBrandId { get; set; }

    public bool OverwriteExisting { get; set; }
}
