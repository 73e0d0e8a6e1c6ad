/*
 * Name, receipt type and field list for a new receipt template. It has the same members as
 * EditReceiptTemplateRequest.
 */
using System.Collections.Generic;
using IntegrationInterface.Receipts;

namespace AuraCloudInterface.Receipts;

public class CreateReceiptTemplateRequest
{
    public string Name { get; set; }

    public ReceiptTypes Type { get; set; }

    public IEnumerable<Field> Fields { get; set; }
}
