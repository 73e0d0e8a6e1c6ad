/*
 * Summary view of a workflow step built on EntityNameSummary, with the same fields as the step
 * request but exposing the id lists and actions as IEnumerable instead of ICollection.
 */
#nullable enable
using AuraCloudInterface.Base;
using AuraCloudInterface.Constants;
using System;
using System.Collections.Generic;

namespace AuraCloudInterface.KitchenWorkflows
{
    public class KitchenWorkflowStepSummary: EntityNameSummary
    {
        public KitchenWorkflowStepTypes StepType { get; set; }

        public int? FromStepId { get; set; }

        public int? ToStepId { get; set; }

        public bool IsStartStep { get; set; }

        public int? VirtualDeviceId { get; set; }

        public DateTime? ExpectedTime { get; set; }

        public IEnumerable<int>? VirtualDeviceTillIds { get; set; }

        public IEnumerable<int>? InvoiceTypeIds { get; set; }

        public IEnumerable<int>? SalesChannelIds { get; set; }

        public IEnumerable<int>? ProductionRoleIds { get; set; }

        /// <summary>
        /// Each entry is a KitchenWorkflowStepActionSummary, the summary form of the actions that
        /// KitchenWorkflowStepRequest carries.
        /// </summary>
        public IEnumerable<KitchenWorkflowStepActionSummary>? Actions { get; set; }
    }
}
