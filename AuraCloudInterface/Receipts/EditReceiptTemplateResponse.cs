/*
 * Returns the template's version number after the edit.
 */
namespace AuraCloudInterface.Receipts;

public class EditReceiptTemplateResponse
{
    public int Version { get; set; }
}
