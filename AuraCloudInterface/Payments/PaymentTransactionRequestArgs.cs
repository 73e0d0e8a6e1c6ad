/*
 * List arguments that add a store id and a request reference, both bound from the route.
 */
using AuraCloudInterface.Args.Base;
using Microsoft.AspNetCore.Mvc;

namespace AuraCloudInterface.Payments;

public record PaymentTransactionRequestArgs : BaseListArgs
{
    [FromRoute]
    public string StoreId { get; set; } = string.Empty;

    [FromRoute]
    public string RequestReference { get; set; } = string.Empty;
}
