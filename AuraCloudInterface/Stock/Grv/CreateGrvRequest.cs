/*
 * Request to create a Grv, defaulting TransactionType to Grv; ParentGrvId may be null.
 */
using System.ComponentModel.DataAnnotations;

namespace AuraCloudInterface.Stock.Grv;

public record CreateGrvRequest
{
    [Required]
    public GrvTransactionType TransactionType { get; set; } = GrvTransactionType.Grv;

    public int? ParentGrvId { get; set; }
}
