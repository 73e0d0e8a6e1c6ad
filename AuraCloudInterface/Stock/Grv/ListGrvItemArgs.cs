using AuraCloudInterface.Args.Base;

namespace AuraCloudInterface.Stock.Grv;

/// <summary>
/// List arguments for Grv items, adding nothing to BaseListArgs.
/// </summary>
public record ListGrvItemArgs : BaseListArgs;
