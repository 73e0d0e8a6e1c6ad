/*
 * Request and response for activating kitchen workflows across stores; the response holds one
 * result entry per store.
 */
#pragma warning disable 1591
using System.Collections.Generic;
using AuraCloudInterface.Base;
using AuraCloudInterface.Constants;
using AuraCloudInterface.Stores;

namespace AuraCloudInterface.KitchenWorkflows;

public class KitchenWorkflowActivateRequest : Request
{
    /// <summary>Store ids to activate.</summary>
    public IList<string>? StoreIds { get; set; }
}

/// <summary>
/// Items starts null, so whoever builds the response must set it.
/// </summary>
public class KitchenWorkflowActivateResponse
{
    /// <summary>Activation results per store.</summary>
    public ICollection<StoreKitchenWorkflowActivateResponse> Items { get; set; } = null!;
}

#pragma warning restore 1591
