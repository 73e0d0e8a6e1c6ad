/*
 * Reads an error reply whose only field, error_status, is kept as a string.
 */
using System.Text.Json.Serialization;

namespace Aura.Service.InStore.FiscalPrinterIntegrations.Kenya_PergamonGroup;

class ErrorResponse
{
    [JsonPropertyName("error_status")]
    public string error_status { get; set; }
}
