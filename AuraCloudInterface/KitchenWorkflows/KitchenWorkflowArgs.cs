/*
 * Binding arguments for one kitchen workflow, adding a StoreId taken from the route and an
 * optional IsEnabled filter taken from the query string.
 */
using Aura.Common.BindingModels;
using Destructurama.Attributed;
using System.Text.Json.Serialization;
using AuraCloudInterface.Args.Base;
using Microsoft.AspNetCore.Mvc;

namespace AuraCloudInterface.KitchenWorkflows;

public record KitchenWorkflowArgs : BaseBrandSetArgs
{
    [FromRoute]
    public string StoreId { get; set; }

    [FromQuery]
    public bool? IsEnabled { get; set; }
}
