/*
 * Binding arguments for one workflow step, taking both the kitchen workflow id and the store id
 * from the route, on top of the brand set arguments.
 */
using Aura.Common.BindingModels;
using Destructurama.Attributed;
using System.Text.Json.Serialization;
using AuraCloudInterface.Args.Base;
using Microsoft.AspNetCore.Mvc;

namespace AuraCloudInterface.KitchenWorkflows;

public record KitchenWorkflowStepArgs : BaseBrandSetArgs
{
    [FromRoute]
    public int KitchenWorkflowId { get; set; }

    [FromRoute]
    public string StoreId { get; set; }
}
