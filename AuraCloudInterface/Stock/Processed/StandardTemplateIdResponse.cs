namespace AuraCloudInterface.Stock.Processed;

/// <summary>
/// Response containing a Template for Fifo based ProcessedStock
/// </summary>
public record StandardTemplateIdResponse(int? ProcessedStockId);
