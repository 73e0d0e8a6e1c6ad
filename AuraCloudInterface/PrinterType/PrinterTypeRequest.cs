/*
 * Named printer type request with an integer character width.
 */
using AuraCloudInterface.Base;

namespace AuraCloudInterface.PrinterType;

public class PrinterTypeRequest : NameRequest
{
    public int CharWidth { get; set; }
}
