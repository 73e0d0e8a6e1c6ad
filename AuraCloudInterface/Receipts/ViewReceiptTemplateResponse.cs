/*
 * Wraps a single Template in TemplateDetail.
 */
using IntegrationInterface.Receipts;

namespace AuraCloudInterface.Receipts;

public class ViewReceiptTemplateResponse
{
    public Template TemplateDetail { get; set; }
}
