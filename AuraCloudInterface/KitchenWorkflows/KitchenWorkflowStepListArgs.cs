/*
 * Binding arguments for listing a workflow's steps, taking the kitchen workflow id and the store
 * id from the route, on top of the brand list arguments.
 */
using Aura.Common.BindingModels;
using Destructurama.Attributed;
using System.Text.Json.Serialization;
using AuraCloudInterface.Args.Base;
using Microsoft.AspNetCore.Mvc;

namespace AuraCloudInterface.KitchenWorkflows;

public record KitchenWorkflowStepListArgs : BaseBrandListArgs
{
    [FromRoute]
    public int KitchenWorkflowId { get; set; }

    [FromRoute]
    public string StoreId { get; set; }
}
