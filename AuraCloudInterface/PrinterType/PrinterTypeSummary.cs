/*
 * Named printer type summary with its integer character width.
 */
using AuraCloudInterface.Base;

namespace AuraCloudInterface.PrinterType;

public class PrinterTypeSummary : EntityNameSummary
{
    public int CharWidth { get; set; }
}
