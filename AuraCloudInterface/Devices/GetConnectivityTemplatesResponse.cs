using System.Text.Json.Serialization;

namespace AuraCloudInterface.Devices;

/// <summary>
/// One printer connectivity type e.g. Bluetooth LE peripheral, USB Printer
/// Each printer connectivity type can have multiple printer models e.g. USB PM-42, USB TEC T20III
/// Each printer connectivity type can have required fields which must be sent with a request to
/// `POST api/v2/Admin/AddPrinter` e.g. A `COM3` port for a `Network` printer connectivity type
/// since TEC and Epson both require to be connected to a `COM3` port while being USB/COM type printers.
/// Please note that some models are only for USB printers, whereas others are for COM printers.
/// </summary>
/// 
public class PrinterConnectivityTemplateField
{
    /// <summary>
    /// Left out of System.Text.Json output, so clients identify fields by FieldName only.
    /// </summary>
    [JsonIgnore]
    public int Id { get; set; }
    public string FieldName { get; set; }
    /// <summary>
    /// When true, AddPrinterRequest.Configuration must supply a PrinterConfigurationField with this
    /// FieldName.
    /// </summary>
    public bool IsRequired { get; set; }
    public PrinterConnectivityTemplateFieldType FieldType { get; set; }
}

/// <summary>
/// One entry per connectivity type, listing the configuration fields a printer of that type needs.
/// </summary>
public class PrinterConnectivityTemplate
{
    /// <summary>
    /// Type of device connection
    /// </summary>
    /// <example>DeviceUsb</example>
    public PrinterConnectivityType PrinterConnectivityType { get; set; }

    /// <summary>
    /// Template printer configuration fields that must be filled when creating a printer.
    /// </summary>
    public IEnumerable<PrinterConnectivityTemplateField> Fields { get; set; }

    public string Name { get; set; }
}

/// <summary>
/// GetConnectivityTemplateResponse
/// </summary>
public class GetConnectivityTemplatesResponse
{
    public IEnumerable<PrinterConnectivityTemplate> Templates { get; set; }
}
