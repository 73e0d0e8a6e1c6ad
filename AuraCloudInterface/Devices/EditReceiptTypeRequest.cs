namespace AuraCloudInterface.Devices;

/// <summary>
/// EditReceiptTypeRequest
/// </summary>
public class EditReceiptTypeRequest
{
    /// <summary>
    /// The Receipt Type ID used to identified the printer to which the receipt will be routed
    /// </summary>
    public int ReceiptTypeId { get; set; }
}
