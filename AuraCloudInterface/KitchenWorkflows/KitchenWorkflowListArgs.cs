/*
 * Binding arguments for listing kitchen workflows: StoreId comes from the route, and optional
 * query filters cover the enabled state and whether brand-only workflows are included when a store
 * is selected.
 */
using Aura.Common.BindingModels;
using Destructurama.Attributed;
using System.Text.Json.Serialization;
using AuraCloudInterface.Args.Base;
using Microsoft.AspNetCore.Mvc;

namespace AuraCloudInterface.KitchenWorkflows;

public record KitchenWorkflowListArgs : BaseBrandListArgs
{
    [FromRoute]
    public string StoreId { get; set; }

    [FromQuery]
    public bool? IsEnabled { get; set; }

    [FromQuery]
    public bool? IncludeBrandOnlyWhenStoreSelected { get; set; }
}
