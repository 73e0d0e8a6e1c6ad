/*
 * Assigns a receipt template id to a receipt type.
 */
using IntegrationInterface.Receipts;

namespace AuraCloudInterface.Receipts;

public class EditDeviceTypeMappingRequest
{
    public ReceiptTypes ReceiptType { get; set; }

    public int ReceiptTemplateId { get; set; }
}
