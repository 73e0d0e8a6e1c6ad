/*
 * Replaces a template's name, receipt type and fields. It has the same members as the create
 * request.
 */
using System.Collections.Generic;
using IntegrationInterface.Receipts;

namespace AuraCloudInterface.Receipts;

public class EditReceiptTemplateRequest
{
    public string Name { get; set; }

    public ReceiptTypes Type { get; set; }

    public IEnumerable<Field> Fields { get; set; }
}
