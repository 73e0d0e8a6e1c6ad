/*
 * Names the target brand, and optionally a target store and a new name, for cloning a kitchen
 * workflow.
 */
#nullable enable
using AuraCloudInterface.Base;
using AuraCloudInterface.Constants;

namespace AuraCloudInterface.KitchenWorkflows
{
    public class KitchenWorkflowCloneRequest: Request
    {
        public int ToBrandId { get; set; }
        public string? ToStoreId { get; set; }
        public string? ToName { get; set; }
    }
}
