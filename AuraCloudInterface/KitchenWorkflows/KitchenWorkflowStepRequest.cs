/*
 * Step payload for a kitchen workflow: step type, optional ids of the steps it links from and to,
 * an optional virtual device, a start-step flag, an expected time, actions, and id filters.
 */
#nullable enable
using AuraCloudInterface.Base;
using AuraCloudInterface.Constants;
using System;
using System.Collections.Generic;

namespace AuraCloudInterface.KitchenWorkflows
{
    public class KitchenWorkflowStepRequest: NameRequest
    {
        public KitchenWorkflowStepTypes StepType { get; set; }

        public int? FromStepId { get; set; }

        public int? ToStepId { get; set; }

        public int? VirtualDeviceId { get; set; }

        public bool IsStartStep { get; set; }

        public DateTime? ExpectedTime { get; set; }

        /// <summary>
        /// Each entry is a KitchenWorkflowStepActionRequest, so each action carries its own id,
        /// type and flags.
        /// </summary>
        public ICollection<KitchenWorkflowStepActionRequest>? Actions { get; set; }

        /// <summary>
        /// These id collections are nullable, so a missing list is distinct from an empty one.
        /// </summary>
        public ICollection<int>? VirtualDeviceTillIds { get; set; }

        public ICollection<int>? InvoiceTypeIds { get; set; }

        public ICollection<int>? SalesChannelIds { get; set; }

        public ICollection<int>? ProductionRoleIds { get; set; }
    }
}
