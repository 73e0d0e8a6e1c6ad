/*
 * Wraps a sequence of Template objects in TemplateDetails.
 */
using System.Collections.Generic;
using IntegrationInterface.Receipts;

namespace AuraCloudInterface.Receipts;

public class ViewReceiptTemplatesResponse
{
    public IEnumerable<Template> TemplateDetails { get; set; }
}
