/*
 * Summarises one kitchen workflow with an enabled flag, an optional store id and an optional list
 * of active store ids.
 */
#nullable enable

using AuraCloudInterface.Base;
using System.Collections.Generic;

namespace AuraCloudInterface.KitchenWorkflows
{
    public class KitchenWorkflowSummary: EntityNameSummary
    {
        public bool IsEnabled { get; set; }

        public string? StoreId { get; set; }

        public IEnumerable<string>? ActiveStoreIds { get; set; }
    }
}
