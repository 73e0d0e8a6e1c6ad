/*
 * Result of creating a Grv: extends CreateResponse with the new GrvNumber and two timestamps,
 * documented by inheriting the Grv entity's comments.
 */
using AuraCloudInterface.Base;

namespace AuraCloudInterface.Stock.Grv;

public class CreateGrvResponse : CreateResponse
{
    /// <inheritdoc cref="Grv.Entities.Grv.GrvNumber"/>
    public int GrvNumber { get; set; }

    /// <inheritdoc cref="Grv.Entities.Grv.GrvDateTime"/>
    public DateTime GrvDateTime { get; set; }

    /// <inheritdoc cref="Grv.Entities.Grv.StockMovementAt"/>
    public DateTime StockMovementAt { get; set; }
}
