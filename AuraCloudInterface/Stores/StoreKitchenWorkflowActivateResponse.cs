/*
 * Reports a store's kitchen workflow activation result, with an optional comment and activation
 * timestamp.
 */
namespace AuraCloudInterface.Stores;

public record StoreKitchenWorkflowActivateResponse(string StoreId, string? Comment, DateTime? Activated);
