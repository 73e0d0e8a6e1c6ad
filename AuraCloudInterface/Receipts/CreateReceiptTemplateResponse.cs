/*
 * Returns the id and version number of the created receipt template.
 */
namespace AuraCloudInterface.Receipts;

public class CreateReceiptTemplateResponse
{
    public int CreatedReceiptTemplateId { get; set; }

    public int Version { get; set; }
}
