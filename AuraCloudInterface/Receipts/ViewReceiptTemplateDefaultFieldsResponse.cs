/*
 * Lists the default Field entries for receipt templates.
 */
using System.Collections.Generic;
using IntegrationInterface.Receipts;

namespace AuraCloudInterface.Receipts;

public class ViewReceiptTemplateDefaultFieldsResponse
{
    public IEnumerable<Field> Fields { get; set; }
}
