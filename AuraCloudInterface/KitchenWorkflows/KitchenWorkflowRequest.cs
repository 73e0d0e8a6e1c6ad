/*
 * Kitchen workflow payload that inherits from NameRequest and adds an enabled flag.
 */
#nullable enable
using AuraCloudInterface.Base;
using AuraCloudInterface.Constants;

namespace AuraCloudInterface.KitchenWorkflows
{
    public class KitchenWorkflowRequest: NameRequest
    {
        public bool IsEnabled { get; set; }
    }
}
