/*
 * Reuses the create response shape: the new template id and version.
 */
namespace AuraCloudInterface.Receipts;

public class CloneReceiptTemplateResponse : CreateReceiptTemplateResponse
{
}
