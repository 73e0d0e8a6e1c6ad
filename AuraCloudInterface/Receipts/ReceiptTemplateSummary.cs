/*
 * Named summary of a receipt template that adds its version and receipt type.
 */
using AuraCloudInterface.Base;
using IntegrationInterface.Receipts;

namespace AuraCloudInterface.Receipts;

public class ReceiptTemplateSummary : EntityNameSummary
{
    public int Version { get; set; }

    public ReceiptTypes Type { get; set; }
}
