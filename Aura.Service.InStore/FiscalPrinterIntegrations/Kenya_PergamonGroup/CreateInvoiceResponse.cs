/*
 * Holds the service's reply to an invoice creation, read from JSON: the echoed invoice number,
 * control-unit serial and invoice numbers, a verification URL and a description, all as strings.
 */
using System.Text.Json.Serialization;

namespace Aura.Service.InStore.FiscalPrinterIntegrations.Kenya_PergamonGroup;

class CreateInvoiceResponse
{
    [JsonPropertyName("invoice_number")]
    public string invoice_number { get; set; }
    
    [JsonPropertyName("cu_serial_number")]
    public string cu_serial_number { get; set; }
    
    [JsonPropertyName("cu_invoice_number")]
    public string cu_invoice_number { get; set; }
    
    [JsonPropertyName("verify_url")]
    public string verify_url { get; set; }
    
    [JsonPropertyName("description")]
    public string description { get; set; }
}
