/*
 * Defines the JSON body for creating an invoice with an external fiscal service, mapping each
 * property to a snake_case field name. Every value, amounts and dates included, is a string, so
 * callers must format numbers and dates before serializing.
 */
using System.Text.Json.Serialization;

namespace Aura.Service.InStore.FiscalPrinterIntegrations.Kenya_PergamonGroup;

class CreateInvoiceRequest
{
    [JsonPropertyName("invoice_date")]
    public string invoice_date { get; set; }
        
    [JsonPropertyName("invoice_number")]
    public string invoice_number { get; set; }
        
    [JsonPropertyName("invoice_pin")]
    public string invoice_pin { get; set; }
        
    [JsonPropertyName("grand_total")]
    public string grand_total { get; set; }
        
    [JsonPropertyName("tax_total")]
    public string tax_total { get; set; }
        
    [JsonPropertyName("net_subtotal")]
    public string net_subtotal { get; set; }
        
    [JsonPropertyName("customer_pin")]
    public string customer_pin { get; set; }
        
    [JsonPropertyName("net_discount_total")]
    public string net_discount_total { get; set; }
        
    [JsonPropertyName("sel_currency")]
    public string sel_currency { get; set; }
        
    /// <summary>
    /// Items go out as an array of preformatted strings rather than structured line objects.
    /// </summary>
    [JsonPropertyName("items_list")]
    public string[] items_list { get; set; }
}
