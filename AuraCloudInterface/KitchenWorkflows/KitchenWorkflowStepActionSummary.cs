/*
 * Summary form of a step action, built on EntitySummary, with the same action type, flags and
 * optional webhook as the request.
 */
#nullable enable
using AuraCloudInterface.Base;
using AuraCloudInterface.Constants;

namespace AuraCloudInterface.KitchenWorkflows
{
    public class KitchenWorkflowStepActionSummary: EntitySummary
    {
        public KitchenWorkflowStepActionTypes ActionType { get; set; }

        public bool PrintPackingSlip { get; set; }

        public bool PrintKitchenSlip { get; set; }

        public bool MoveToReady { get; set; }

        public string? Webhook { get; set; }

        public bool Beep { get; set; }
    }
}
