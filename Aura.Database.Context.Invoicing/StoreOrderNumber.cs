/*
 * Order counter keyed by a string id that keeps the last order number and its timestamp.
 */
namespace Aura.Database.Context.Invoicing;

public class StoreOrderNumber
{
    
    public string Id { get; set; }

    public DateTime LastOrderTimestamp { get; set; }

    public int LastOrderNumber { get; set; }

    public byte[] RowVersion { get; set; }
    
}
