/*
 * Describes one action on a kitchen workflow step: its id and action type, flags for printing
 * packing and kitchen slips, moving to ready and beeping, and an optional webhook.
 */
#nullable enable
using AuraCloudInterface.Base;
using AuraCloudInterface.Constants;

namespace AuraCloudInterface.KitchenWorkflows
{
    public class KitchenWorkflowStepActionRequest: Request
    {
        public int Id { get; set; }

        public KitchenWorkflowStepActionTypes ActionType { get; set; }

        public bool PrintPackingSlip { get; set; }

        public bool PrintKitchenSlip { get; set; }

        public bool MoveToReady { get; set; }

        public string? Webhook { get; set; }

        public bool Beep { get; set; }
    }
}
